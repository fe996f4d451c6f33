// Stand-in for the CAD system's API: only the members the plug-in calls, on a drawing kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class DrawingObject
    {
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B)? Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, DrawingObject> Drawing = new Dictionary<ulong, DrawingObject>();
        static ulong lastId;

        // An array is handed over as its first item and a count.
        static unsafe IEnumerable<T> Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        static ulong Add(IEnumerable<Point> vertices)
        {
            Drawing[++lastId] = new DrawingObject { Vertices = vertices.ToList() };
            return lastId;
        }

        static void Map(ulong id, Func<Point, Point> f) => Drawing[id].Vertices = Drawing[id].Vertices.Select(f).ToList();

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Read(ref first, count));

        public static ulong LoftSolid(ref ulong first, int count) => Add(Read(ref first, count).SelectMany(id => Drawing[id].Vertices));

        public static void ObjectDelete(ulong id) => Drawing.Remove(id);

        // A turn about the Z axis through the origin, counter-clockwise, in degrees.
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double c = Math.Cos(angle * Math.PI / 180), s = Math.Sin(angle * Math.PI / 180);
            Map(id, p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to) => Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Drawing[id].XData[key] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Drawing[id].Color = (r, g, b);
    }
}
