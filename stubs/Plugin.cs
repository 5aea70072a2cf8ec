// Stand-in for the CAD system's plug-in API: keeps the drawing in memory to be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }
    }

    // A polyline has one profile, a solid those it was lofted through.
    public class DrawnObject
    {
        public List<Point[]> Profiles;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B) Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, DrawnObject> Drawing = new Dictionary<ulong, DrawnObject>();
        static ulong lastId;

        // The caller hands over its first element and a count, as to a native call.
        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        static ulong Add(List<Point[]> profiles)
        {
            Drawing[++lastId] = new DrawnObject { Profiles = profiles };
            return lastId;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
            => Add(new List<Point[]> { Read(ref first, count) });

        public static ulong LoftSolid(ref ulong first, int count)
            => Add(Read(ref first, count).Select(id => Drawing[id].Profiles[0]).ToList());

        public static void ObjectDelete(ulong id)
            => Drawing.Remove(id);

        // Turns about the Z axis through the origin, counter-clockwise by angle degrees.
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle * Math.PI / 180), sin = Math.Sin(angle * Math.PI / 180);
            Map(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
            => Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));

        static void Map(ulong id, Converter<Point, Point> change)
            => Drawing[id].Profiles = Drawing[id].Profiles.ConvertAll(p => Array.ConvertAll(p, change));
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
            => CCreateObject.Drawing[id].XData[key] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
            => CCreateObject.Drawing[id].Color = (r, g, b);
    }
}
