/*
 * Registers a drawing action under the key "UT_Y_CT_0" that lofts a solid between two closed
 * rectangular profiles at X = W1 and X = W1 + W2. It then deletes the profiles, applies the 北偏角 Z
 * transform, moves the solid to (x, y, z), stores every parameter as XData and colours the solid
 * from s["color"].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_UT_Y_CT_0
{
    public class DrawMethod_UT_Y_CT_0 : MainFormWithIterface.IDrawMethod
    {
        public (string[] Keys, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Action) DrawMethod()
        {
            return (
                    Keys: new string[] { "UT_Y_CT_0" },
                    Action: (s, d, tempIds) =>
                    {
                        // Only a is converted from degrees; 北偏角 is passed on unconverted.
                        var a = d["a"] * Math.PI / 180;        //角钢前倾角
                        var H1 = d["CTH1"];
                        var H2 = d["CTH2"];
                        var L1 = d["CTL1"];
                        var L2 = d["CTL2"];
                        var W1 = d["CTW1"];
                        var W2 = d["CTW2"];

                        // tan(π/2 − a) is cot(a), so the profile shifts by W1·cot(a) while DY1 +
                        // JY1 stays L2. For example, with a = 45° and W1 = 10, DY1 = L1 − 10 and
                        // JY1 = L2 − L1 + 10; with a = 90°, DY1 = L1.
                        double DY1 = L1 - W1 * Math.Tan(Math.PI / 2 - a);
                        double JY1 = L2 - L1 + W1 * Math.Tan(Math.PI / 2 - a);

                        // This is the same as above at the outer face, offset by (W1 + W2)·cot(a).
                        double DY2 = L1 - (W1 + W2) * Math.Tan(Math.PI / 2 - a);
                        double JY2 = L2 - L1 + (W1 + W2) * Math.Tan(Math.PI / 2 - a);

                        var x = d["x"];
                        var y = d["y"];
                        var z = d["z"];
                        var beiPianJiao = d["北偏角"];

                        // The profile corners run from Z = −H1 down to −H1 − H2 and back, in
                        // order, so the closed polyline is a rectangle.
                        var v1 = new Point[]
                        {
                            new Point(W1,-DY1,-H1),
                            new Point(W1,-DY1,-H1-H2),
                            new Point(W1,JY1,-H1-H2),
                            new Point(W1,JY1,-H1)
                        };

                        var v2 = new Point[]
                        {
                            new Point(W1+W2,-DY2,-H1),
                            new Point(W1+W2,-DY2,-H1-H2),
                            new Point(W1+W2,JY2,-H1-H2),
                            new Point(W1+W2,JY2,-H1)
                        };

                        var id1 = CCreateObject.CreatePline(ref v1[0], v1.Length, true);
                        var id2 = CCreateObject.CreatePline(ref v2[0], v2.Length, true);

                        ulong[] plines = new ulong[] { id1, id2 };

                        var id = CCreateObject.LoftSolid(ref plines[0], plines.Length);

                        // Only the lofted solid is kept.
                        CCreateObject.ObjectDelete(id1);
                        CCreateObject.ObjectDelete(id2);

                        //偏角
                        CCreateObject.ObjectTransform_Z(id, beiPianJiao);

                        // The solid was built around the origin, so this offsets it by (x, y, z).
                        CCreateObject.ObjectMove(id, new Point(), new Point(x, y, z));

                        foreach (var item in s)
                        {
                            Tools.AddXData(id, item.Key, item.Value);
                        }
                        foreach (var item in d)
                        {
                            Tools.AddXData(id, item.Key, item.Value.ToString());
                        }
                        // s must contain "color"; the value is parsed as a web colour name or hex
                        // string.
                        var color = (Color)(new WebColorConverter().ConvertFromString(s["color"]));

                        Tools.SetObjectColor(id, color.R, color.G, color.B);
                    }
                     );
        }
    }
}
