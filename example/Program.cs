// Does the host program's part: runs the action of the key given through IDrawMethod.
using System;
using System.Collections.Generic;
using System.Linq;
using Mrx.Plugin;

class Program
{
    static int Main(string[] args)
    {
        var method = ((MainFormWithIterface.IDrawMethod)new DrawMethod_UT_Y_CT_0.DrawMethod_UT_Y_CT_0()).DrawMethod();
        // The first argument names the draw method; every later argument is read as a name=value
        // pair.
        if (!method.Keys.Contains(args.FirstOrDefault()))
        {
            Console.WriteLine("No draw method for key: " + args.FirstOrDefault());
            return 1;
        }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // Splitting into at most two parts keeps any further '=' inside the value. An argument
        // with no '=' gives a one-element array, so pair[1] throws.
        foreach (var pair in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
        {
            // Values that parse as numbers go to d, all others to s. A repeated name keeps its
            // last value.
            if (double.TryParse(pair[1], out var number))
                d[pair[0]] = number;
            else
                s[pair[0]] = pair[1];
        }
        method.Action(s, d, new List<ulong>());
        // The result is read back from the static CCreateObject.Drawing after Action returns.
        foreach (var item in CCreateObject.Drawing)
        {
            Console.WriteLine("Object " + item.Key + ", colour " + item.Value.Color);
            foreach (var profile in item.Value.Profiles)
                Console.WriteLine("  profile " + string.Join(" ", profile.Select(p => (p.X, p.Y, p.Z))));
            Console.WriteLine("  XData " + string.Join(", ", item.Value.XData));
        }
        return 0;
    }
}
