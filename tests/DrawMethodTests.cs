/*
 * Runs the plug-in's single draw method against the stub's in-memory drawing and checks the one
 * solid it leaves. Each test draws with fixed sizes at (10, 20, 3) and varies only the colour, the
 * angle a, the slope P and the turn. The drawing is static and shared, so Draw clears it first,
 * and then checks, even after a throw, that exactly one object is left.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DrawMethodTests
{
    static DrawingObject Draw(string color, double a, double p, double turn)
    {
        CCreateObject.Drawing.Clear();
        IDrawMethod plugin = new DrawMethod_BBT_Z_TM_D_0.DrawMethod_BBT_Z_TM_D_0();
        var (names, action) = plugin.DrawMethod();
        Assert.Equal(new[] { "BBT_Z_TM_D_0" }, names);
        var d = new Dictionary<string, double> { ["TML1"] = 2, ["TML2"] = 1, ["TMH"] = 0.5, ["TMW1"] = 1, ["TMW2"] = 0.5,
            ["P"] = p, ["W"] = 1, ["a"] = a, ["x"] = 10, ["y"] = 20, ["z"] = 3, ["北偏角"] = turn };
        try { action(new Dictionary<string, string> { ["color"] = color }, d, new List<ulong>()); }
        finally { Assert.Single(CCreateObject.Drawing); }
        return CCreateObject.Drawing.Values.Single();
    }

    static void AssertVertex(double x, double y, double z, Point p)
    {
        // Precision 9 rounds both sides to nine decimals, so tiny trig errors from the rotation
        // still match the exact expected values.
        Assert.Equal(x, p.X, 9);
        Assert.Equal(y, p.Y, 9);
        Assert.Equal(z, p.Z, 9);
    }

    [Fact]
    public void DrawsAnAxisAlignedBoxWithDataAndColour()
    {
        var solid = Draw("Red", 90, 0, 0);
        Assert.Equal(8, solid.Vertices.Count);
        // The first four vertices have x 9 and the last four 8.5; for example, i = 5 gives (8.5,
        // 19, 2.5), since 5 % 4 is 1.
        for (int i = 0; i < 8; i++)
            AssertVertex(i < 4 ? 9 : 8.5, i % 4 < 2 ? 19 : 21, i % 4 == 0 || i % 4 == 3 ? 3 : 2.5, solid.Vertices[i]);
        Assert.Equal(13, solid.XData.Count);
        Assert.Equal("Red", solid.XData["color"]);
        Assert.Equal(((byte)255, (byte)0, (byte)0), solid.Color);
    }

    [Fact]
    public void SkewsSlopesAndTurnsBeforeMoving()
    {
        // a = 150: lengths double, profiles shift by width * tan 60; P = 45: the top rises by the
        // skewed width; 北偏角 = 90 turns (x, y) into (-y, x) before the move.
        var solid = Draw("#00FF80", 150, 45, 90);
        double r3 = Math.Sqrt(3);
        AssertVertex(12 - r3, 19, 3, solid.Vertices[0]);
        AssertVertex(8 - r3, 19, 2.5, solid.Vertices[2]);
        AssertVertex(8 - 1.5 * r3, 18.5, 1.5, solid.Vertices[6]);
        Assert.Equal(((byte)0, (byte)255, (byte)128), solid.Color);
    }

    [Fact]
    public void AnUnknownColourThrowsAfterTheSolidIsTagged()
    {
        // ThrowsAny accepts any exception type, so the test does not pin which one the colour
        // lookup raises.
        Assert.ThrowsAny<Exception>(() => Draw("NotAColour", 90, 0, 0));
        var solid = CCreateObject.Drawing.Values.Single();
        Assert.Equal("NotAColour", solid.XData["color"]);
        Assert.Null(solid.Color);
    }
}
