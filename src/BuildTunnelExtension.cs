/*
 * Loads numeric settings from a key=value text file under the program's config folder, and lofts
 * the objects whose ids were collected in a list.
 */
using MainFormWithIterface;
using Calveren.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DrawMethod_Tunnel
{
	public class Parameters
	{
		public Dictionary<string, double> d;
	}

	public static class BuildTunnelExtension
	{
		/// <summary>
		/// "a=1.5" gives d["a"] = 1.5; a line without '=' throws on n[1], and a repeated key throws
		/// in ToDictionary.
		/// </summary>
		public static Parameters config(this IDrawMethod drawMethod, string name) => new Parameters { d = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "config", name + ".txt")).Select(n => n.Split('=')).ToDictionary(n => n[0], n => double.Parse(n[1], CultureInfo.InvariantCulture)) };

		public static void BuildTunnel(IDrawMethod drawMethod, List<ulong> tempIds)
		{
			// Zeros are dropped, so [5, 0, 7, 0] lofts ids 5 and 7; an empty result makes ids[0]
			// throw.
			ulong[] ids = tempIds.Where(n => n != 0).ToArray();
			CCreateObject.CreateLoft(ref ids[0], ids.Length);
		}
	}
}
