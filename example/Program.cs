// Does the host's part: registers the plug-in's draw methods, calls the named one with the
// key=value arguments and prints the drawing.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

class Program
{
    static void Main(string[] args)
    {
        IDrawMethod plugin = new DrawMethod_BBT_Z_TM_D_0.DrawMethod_BBT_Z_TM_D_0();
        var (names, action) = plugin.DrawMethod();
        // Every name the plug-in returns maps to the same action, so args[0] only picks whether a
        // method exists, not which code runs.
        var methods = names.ToDictionary(name => name, name => action);

        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // Arguments after the first are split at their first '=' only, so "k=a=b" gives key "k"
        // and value "a=b"; values that parse as invariant-culture numbers, such as "P=45" or
        // "x=1e3", go into d, and others, such as "color=#00FF80", go into s.
        foreach (var pair in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) d[pair[0]] = value;
            else s[pair[0]] = pair[1];
        // A throwing draw method only prints its message, so objects it added before the throw are
        // still printed below.
        try { methods[args[0]](s, d, new List<ulong>()); }
        catch (Exception e) { Console.WriteLine(e.Message); }

        foreach (var o in CCreateObject.Drawing)
        {
            Console.WriteLine($"{o.Key}: colour {o.Value.Color}, vertices {string.Join(" ", o.Value.Vertices.Select(p => $"({p.X}, {p.Y}, {p.Z})"))}");
            foreach (var x in o.Value.XData) Console.WriteLine($"  {x.Key} = {x.Value}");
        }
    }
}
