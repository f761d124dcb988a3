/*
 * Builds a tunnel cross-section as one closed polyline, then places it and tags it with its
 * inputs. Two tangent arcs (radii r1 and r2) are offset outward, swept, mirrored about x = O1x and
 * joined with a smaller inner offset of the same arcs into a ring. The ring is drawn in the XZ
 * plane around the origin, rotated by the north angle and moved to (x, y, z).
 */
using MainFormWithIterface;
using Calveren.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrawMethod_Tunnel
{
	public class DrawMethod_SD_BZ_CZ_N_IV___SD_BZ_CZ_W_IV : IDrawMethod
	{
		public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod() => (new string[] { "SD_BZ_CZ_N_IV---SD_BZ_CZ_W_IV" }, BuildTunnel);

		private void BuildTunnel(Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
		{
			// An empty numeric dictionary means no placement data, so the extension builds the
			// tunnel instead.
			if (d.Count == 0)
			{
				BuildTunnelExtension.BuildTunnel(this, tempIds);
				return;
			}
			Parameters p = this.config(s["族名"]);
			double O1x = p.d["O1x"];
			double O1y = p.d["O1y"];
			double r1 = p.d["r1"];
			double A1 = p.d["A1"] / 180.0 * Math.PI;
			double r2 = p.d["r2"];
			double A2w = p.d["A2w"] / 180.0 * Math.PI;
			double A2n = p.d["A2n"] / 180.0 * Math.PI;
			double ylbx = p.d["ylbx"];
			double czhd = p.d["czhd"];
			double echd = p.d["echd"];
			// O2 sits r1 - r2 from O1 along the half-angle A1/2, so the r2 arc meets the r1 arc
			// tangentially; with A1 = 90°, r1 = 5 and r2 = 3, O2 is about (O1x + 1.414, O1y +
			// 1.414).
			double O2x = Math.Sin(0.5 * A1) * (r1 - r2) + O1x;
			double O2y = Math.Cos(0.5 * A1) * (r1 - r2) + O1y;
			double step = p.d["step"];
			double X = d["x"];
			double Y = d["y"];
			double Z = d["z"];
			double B = d["北偏角"];
			List<Point> outline = new List<Point>();
			List<Point> outer = new List<Point>();
			// The left side uses O2 mirrored about x = O1x, and the loop stops before -A1/2 so the
			// r1 arc supplies that joint point.
			double angle = -A2w - 0.5 * A1;
			while (angle < -0.5 * A1)
			{
				outer.Add(new Point((echd + ylbx + czhd + r2) * Math.Sin(angle) + 2.0 * O1x - O2x, 0.0, (echd + ylbx + czhd + r2) * Math.Cos(angle) + O2y));
				angle += step / r2;
			}
			double angle1 = -0.5 * A1;
			while (angle1 < 0.0)
			{
				outer.Add(new Point((echd + ylbx + czhd + r1) * Math.Sin(angle1) + O1x, 0.0, (echd + ylbx + czhd + r1) * Math.Cos(angle1) + O1y));
				angle1 += step / r1;
			}
			// Reversing the mirrored copy keeps the outer points running continuously from left to
			// right over the crown.
			List<Point> mirror = outer.Select(n => new Point(2.0 * O1x - n.x, n.y, n.z)).ToList();
			mirror.Reverse();
			outer.AddRange(mirror);
			outline.AddRange(outer);
			List<Point> inner = new List<Point>();
			List<Point> half1 = new List<Point>();
			// The inner contour runs from right to left, so the outer and inner contours together
			// trace one closed ring.
			double angle2 = A2n + 0.5 * A1;
			while (angle2 > 0.5 * A1)
			{
				half1.Add(new Point((echd + ylbx + r2) * Math.Sin(angle2) + O2x, 0.0, (echd + ylbx + r2) * Math.Cos(angle2) + O2y));
				angle2 -= step / r2;
			}
			double angle3 = 0.5 * A1;
			while (angle3 > 0.0)
			{
				half1.Add(new Point((echd + ylbx + r1) * Math.Sin(angle3) + O1x, 0.0, (echd + ylbx + r1) * Math.Cos(angle3) + O1y));
				angle3 -= step / r1;
			}
			inner.AddRange(half1);
			List<Point> half2 = half1.Select(n => new Point(2.0 * O1x - n.x, n.y, n.z)).ToList();
			half2.Reverse();
			inner.AddRange(half2);
			outline.AddRange(inner);
			ulong id = CCreateObject.CreatePline(ref outline.ToArray()[0], outline.Count, true);
			CCreateObject.ObjectTransform_Z(id, B);
			CCreateObject.ObjectMove(id, default(Point), new Point(X, Y, Z));
			// Every string and numeric input is stored on the polyline as extended data.
			foreach (KeyValuePair<string, string> item in s)
			{
				Tools.AddXData(id, item.Key, item.Value);
			}
			foreach (KeyValuePair<string, double> item in d)
			{
				Tools.AddXData(id, item.Key, item.Value.ToString());
			}
			tempIds.Add(id);
			tempIds.Add(0uL);
		}
	}
}
