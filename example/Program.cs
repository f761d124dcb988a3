/*
 * Parses each command-line argument as comma-separated x, y, z and 北偏角 numbers and draws one item
 * per argument under the first returned name. It then calls the action once with empty
 * dictionaries and prints each stored object's point count, coordinate ranges and xdata.
 */
#:project ../src/DrawMethod_Tunnel.csproj
using Calveren.Plugin;
using DrawMethod_Tunnel;

var (names, action) = new DrawMethod_SD_BZ_CZ_N_IV___SD_BZ_CZ_W_IV().DrawMethod();
List<ulong> tempIds = new List<ulong>();
foreach (string arg in args)
{
	// Invariant culture makes "1.5" parse the same in every locale; an argument with fewer than
	// four fields throws on n[3] below.
	double[] n = arg.Split(',').Select(m => double.Parse(m, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
	action(new Dictionary<string, string> { ["族名"] = names[0] }, new Dictionary<string, double> { ["x"] = n[0], ["y"] = n[1], ["z"] = n[2], ["北偏角"] = n[3] }, tempIds);
}
action(new Dictionary<string, string>(), new Dictionary<string, double>(), tempIds);
foreach (var (id, (points, xdata)) in CCreateObject.objects)
{
	// For example, z values 10 and 17.784 print as "10..17.78".
	string extent(Func<Point, double> f) => $"{points.Min(f):0.##}..{points.Max(f):0.##}";
	Console.WriteLine($"{id}: {points.Length} points, x {extent(n => n.x)}, y {extent(n => n.y)}, z {extent(n => n.z)}, {string.Join(", ", xdata)}");
}
