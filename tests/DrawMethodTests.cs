/*
 * Runs the draw action against the in-memory drawing. One test draws a single section and checks
 * its ids, placement, height and xdata. The other draws two sections, then calls with empty
 * dictionaries and expects the newest object to hold both sections' points in order. The objects
 * dictionary is static, so ids keep growing across tests.
 */
using Calveren.Plugin;
using DrawMethod_Tunnel;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DrawMethodTests
{
	Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> action = new DrawMethod_SD_BZ_CZ_N_IV___SD_BZ_CZ_W_IV().DrawMethod().Item2;

	void Draw(List<ulong> tempIds, double x, double y, double z, double b) => action(new Dictionary<string, string> { ["族名"] = "SD_BZ_CZ_N_IV---SD_BZ_CZ_W_IV" }, new Dictionary<string, double> { ["x"] = x, ["y"] = y, ["z"] = z, ["北偏角"] = b }, tempIds);

	[Fact]
	public void DrawsSectionAtStation()
	{
		List<ulong> tempIds = new List<ulong>();
		Draw(tempIds, 100, 200, 10, 90);
		var (points, xdata) = CCreateObject.objects[tempIds[0]];
		// Each section call is expected to append its id and then 0, so two sections give [a, 0,
		// b, 0].
		Assert.Equal(new ulong[] { tempIds[0], 0 }, tempIds);
		Assert.All(points, n => Assert.Equal(100, n.x, 6));
		// With z = 10, the section's top is expected 7.78 higher.
		Assert.Equal(17.78, points.Max(n => n.z), 2);
		Assert.Equal("SD_BZ_CZ_N_IV---SD_BZ_CZ_W_IV", xdata["族名"]);
		Assert.Equal("90", xdata["北偏角"]);
	}

	[Fact]
	public void BuildsTunnelThroughSections()
	{
		List<ulong> tempIds = new List<ulong>();
		Draw(tempIds, 0, 0, 0, 0);
		Draw(tempIds, 0, 50, 1, 15);
		action(new Dictionary<string, string>(), new Dictionary<string, double>(), tempIds);
		// tempIds[2] is the second section's id.
		Assert.Equal(CCreateObject.objects[tempIds[0]].points.Concat(CCreateObject.objects[tempIds[2]].points), CCreateObject.objects.Last().Value.points);
	}
}
