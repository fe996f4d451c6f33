/*
 * Returns the name "BBT_Z_TM_D_0" together with a delegate that reads sizes and angles from the
 * numeric dictionary and builds two closed four-point profiles. It lofts a solid between them,
 * deletes the profiles, then turns the solid by ang and moves it from the origin to (x, y, z).
 * Every string and numeric parameter is then attached to it as extended data, and it is coloured
 * from s["color"].
 */
using MainFormWithIterface;
using System;
using System.Collections.Generic;

namespace DrawMethod_BBT_Z_TM_D_0
{
    public class DrawMethod_BBT_Z_TM_D_0:IDrawMethod
    {
        public (string[], Action<Dictionary<string,string>,Dictionary<string,double>,List<ulong>>) DrawMethod()
        {
            return (new string[] { "BBT_Z_TM_D_0" }, (s, d, tempIds) =>
            {
                // Every key read here must exist in d, or the indexer throws KeyNotFoundException
                // before anything is drawn.
                double TML1 = d["TML1"];//桩顶外正
                double TML2 = d["TML2"];//桩顶外负
                double TMH = d["TMH"];
                double TMW1 = d["TMW1"];
                double TMW2 = d["TMW2"];
                // P is in degrees; for example, P = 45 gives tp ≈ 1.
                double tp = Math.Tan(d["P"] * Math.PI / 180);
                double W = d["W"];
                double zxj = d["a"] * Math.PI / 180;//转为弧度

                double Y1 = 5;
                double TMW = TMW1 + TMW2;

                // Dividing by sin(zxj) stretches lengths along the skew; at a = 90, sin is 1 and
                // TMH1 equals TML1.
                double TMH1 = TML1 / Math.Sin(zxj);
                double TMH2 = TML2 / Math.Sin(zxj);
                // Y1 cancels out later because the profiles use sh1 - Y1 and sh2 - Y1.
                double sh1 = Y1 - (TMW - W) / Math.Sin(zxj) * tp;
                double sh2 = Y1 - (TMW - W) / Math.Sin(zxj) * tp + TMW2 / Math.Sin(zxj) * tp;
                // L2 and L3 measure how far zxj is from a right angle; at a = 90 both are 0.
                double L2 = TMW * Math.Tan(Math.Abs(zxj - Math.PI / 2));
                double L3 = TMW2 * Math.Tan(Math.Abs(zxj - Math.PI / 2));
                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                double ang = d["北偏角"];


                // Both rectangles lie in the Y-Z plane, one at X = -TMW1 and one at X = -TMW, and
                // each spans TMH downward in Z.
                Mrx.Plugin.Point[] sh1p = { new Mrx.Plugin.Point(-TMW1, TMH2 + L2 - L3 - TMH1, sh2 - Y1), new Mrx.Plugin.Point(-TMW1, TMH2 + L2 - L3 - TMH1, sh2 - Y1 - TMH), new Mrx.Plugin.Point(-TMW1, TMH2 + L2 - L3, sh2 - Y1 - TMH), new Mrx.Plugin.Point(-TMW1, TMH2 + L2 - L3, sh2 - Y1) };//外
                Mrx.Plugin.Point[] sh2p = { new Mrx.Plugin.Point(-TMW, TMH2 + L2 - TMH1, sh1 - Y1), new Mrx.Plugin.Point(-TMW, TMH2 + L2 - TMH1, sh1 - Y1 - TMH), new Mrx.Plugin.Point(-TMW, TMH2 + L2, sh1 - Y1 - TMH), new Mrx.Plugin.Point(-TMW, TMH2 + L2, sh1 - Y1) };//内
                ulong id1 = Mrx.Plugin.CCreateObject.CreatePline(ref sh1p[0], sh1p.Length, true);
                ulong id2 = Mrx.Plugin.CCreateObject.CreatePline(ref sh2p[0], sh2p.Length, true);
                ulong[] ids = { id1, id2 };
                ulong id = Mrx.Plugin.CCreateObject.LoftSolid(ref ids[0], ids.Length);
                Mrx.Plugin.CCreateObject.ObjectDelete(id1);
                Mrx.Plugin.CCreateObject.ObjectDelete(id2);

                Mrx.Plugin.CCreateObject.ObjectTransform_Z(id, ang);
                Mrx.Plugin.CCreateObject.ObjectMove(id, new Mrx.Plugin.Point(0, 0, 0), new Mrx.Plugin.Point(x, y, z));//移动

                //增加扩展数据
                foreach (var item in s)
                {
                    Mrx.Plugin.Tools.AddXData(id, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    // Numbers are stored as text, so a key present in both s and d is written
                    // twice.
                    Mrx.Plugin.Tools.AddXData(id, item.Key, item.Value.ToString());
                }

                //修改颜色
                System.Web.UI.WebControls.WebColorConverter wcc = new System.Web.UI.WebControls.WebColorConverter();
                // s must hold "color" as a name or hex string that WebColorConverter accepts.
                System.Drawing.Color co = (System.Drawing.Color)wcc.ConvertFromString(s["color"]);
                Mrx.Plugin.Tools.SetObjectColor(id, co.R, co.G, co.B);
            });
        }
    }
}
