using System;
using System.Collections.Generic;
using System.Linq;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    static readonly Dictionary<string, double> d = new Dictionary<string, double>
    {
        ["a"] = 60, ["CTH1"] = 10, ["CTH2"] = 5, ["CTL1"] = 100, ["CTL2"] = 150, ["CTW1"] = 20, ["CTW2"] = 10,
        ["x"] = 1000, ["y"] = 2000, ["z"] = 50, ["北偏角"] = 90
    };

    static void Draw(Dictionary<string, string> s)
    {
        var method = ((MainFormWithIterface.IDrawMethod)new DrawMethod_UT_Y_CT_0.DrawMethod_UT_Y_CT_0()).DrawMethod();
        Assert.Equal(new[] { "UT_Y_CT_0" }, method.Keys);
        // Drawing is static and shared between tests, so it is emptied to let Assert.Single see
        // only this draw.
        CCreateObject.Drawing.Clear();
        method.Action(s, d, new List<ulong>());
    }

    [Fact]
    public void DrawsTheTurnedAndMovedLoft()
    {
        var s = new Dictionary<string, string> { ["color"] = "SteelBlue", ["name"] = "bracket" };
        Draw(s);

        // cot 60° = 0.57735; turned 90° and moved by (1000, 2000, 50).
        var solid = Assert.Single(CCreateObject.Drawing).Value;
        // The x values follow 100 − y·0.57735 plus 1000. For y 20 that is 1088.452995, for y 30 it
        // is 1082.679492, and each far edge lies 150 lower.
        Assert.Equal(new[]
        {
            new[] { 1088.452995, 2020, 40, 1088.452995, 2020, 35, 938.452995, 2020, 35, 938.452995, 2020, 40 },
            new[] { 1082.679492, 2030, 40, 1082.679492, 2030, 35, 932.679492, 2030, 35, 932.679492, 2030, 40 }
        }, solid.Profiles.Select(p => p.SelectMany(q => new[] { q.X, q.Y, q.Z }).Select(v => Math.Round(v, 6))));
        // The expected XData is s plus every number from d, written with its default ToString
        // text.
        foreach (var e in d)
        {
            s[e.Key] = e.Value.ToString();
        }
        Assert.Equal(s, solid.XData);
        Assert.Equal(((byte)70, (byte)130, (byte)180), solid.Color);
    }

    [Fact]
    public void ColourMustBeGivenAndKnown()
    {
        Assert.ThrowsAny<ArgumentException>(() => Draw(new Dictionary<string, string> { ["color"] = "NoSuchColour" }));
        // An unknown colour name throws an ArgumentException, while a missing "color" entry throws
        // KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => Draw(new Dictionary<string, string>()));
    }
}
