// Stand-in for the admob plug-in, an ad service: it shows no ad. It keeps which banner shows
// under which name and prints each change.
using System;
using System.Collections.Generic;

namespace admob {

	public enum AdSize { Banner, MediumRectangle }

	public enum AdPosition { TOP_RIGHT, MIDDLE_RIGHT, TOP_CENTER }

	public class Admob {
		static Admob instance;

		public readonly Dictionary<string, string> banners=new Dictionary<string, string>();

		public static Admob Instance()
		{
			if(instance==null)
			{
				instance=new Admob();
			}
			return instance;
		}

		public void removeBanner(string name)
		{
			if(banners.Remove(name))
			{
				Console.WriteLine("Banner "+name+" removed");
			}
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name)
		{
			banners[name]=size+" at "+position;
			Console.WriteLine("Banner "+name+": "+banners[name]);
		}
	}
}
