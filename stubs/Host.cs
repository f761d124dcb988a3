// Stand-in for the host main form's plug-in contract (MainFormWithIterface) and for the Calveren CAD (Calveren.Plugin), which keeps the drawing in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace MainFormWithIterface
{
	public interface IDrawMethod
	{
		(string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
	}
}

namespace Calveren.Plugin
{
	public struct Point
	{
		public double x, y, z;

		public Point(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class CCreateObject
	{
		public static readonly Dictionary<ulong, (Point[] points, Dictionary<string, string> xdata)> objects = new Dictionary<ulong, (Point[], Dictionary<string, string>)>();

		static ulong Add(Point[] points)
		{
			ulong id = (ulong)objects.Count + 1;
			objects[id] = (points, new Dictionary<string, string>());
			return id;
		}

		public static ulong CreatePline(ref Point point, int count, bool closed) => Add(MemoryMarshal.CreateSpan(ref point, count).ToArray());

		public static ulong CreateLoft(ref ulong ids, int count) => Add(MemoryMarshal.CreateSpan(ref ids, count).ToArray().SelectMany(n => objects[n].points).ToArray());

		public static void ObjectTransform_Z(ulong id, double angle)
		{
			double a = angle / 180.0 * Math.PI;
			Map(id, n => new Point(n.x * Math.Cos(a) - n.y * Math.Sin(a), n.x * Math.Sin(a) + n.y * Math.Cos(a), n.z));
		}

		public static void ObjectMove(ulong id, Point from, Point to) => Map(id, n => new Point(n.x + to.x - from.x, n.y + to.y - from.y, n.z + to.z - from.z));

		static void Map(ulong id, Func<Point, Point> f) => objects[id] = (objects[id].points.Select(f).ToArray(), objects[id].xdata);
	}

	public static class Tools
	{
		public static void AddXData(ulong id, string key, string value) => CCreateObject.objects[id].xdata[key] = value;
	}
}
