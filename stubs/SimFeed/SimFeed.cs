// Plain stand-in for the flight simulator's exporter of shared memory, a host program that is not
// rebuilt. It plays a feed file of "Map.Field=value" and "wait N" (milliseconds) lines in order:
// each value is set on the program's own data struct for that map and written into the map named
// after it. Mono keeps named shared memory inside one process, so the feed plays on a background
// thread while this process runs the panel's own entry point.
// Usage: mono SimFeed.exe FEEDFILE
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using MemoryMap;

static class SimFeed
{
    [STAThread]
    static void Main(string[] args)
    {
        string[] feed = File.ReadAllLines(args[0]);
        new Thread(() => Play(feed)) { IsBackground = true }.Start();
        typeof(SharedMap).Assembly.EntryPoint.Invoke(null, null);
    }

    static void Play(string[] feed)
    {
        // The maps the program reads, by name, each with the struct the simulator keeps for it.
        var maps = new Dictionary<string, KeyValuePair<SharedMap, object>>();
        foreach (Type type in typeof(SharedMap).Assembly.GetTypes()) {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
                if (field.FieldType != typeof(SharedMap)) continue;
                var own = (SharedMap)field.GetValue(null);
                var map = new SharedMap(own.Name, own.Layout);
                map.OpenOrCreate();
                map.Initialize();
                maps[own.Name] = new KeyValuePair<SharedMap, object>(map, Activator.CreateInstance(own.Layout));
            }
        }
        foreach (string raw in feed) {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line.StartsWith("wait ")) {
                Thread.Sleep(int.Parse(line.Substring(5)));
                continue;
            }
            int dot = line.IndexOf('.'), equals = line.IndexOf('=');
            KeyValuePair<SharedMap, object> entry = maps[line.Substring(0, dot)];
            FieldInfo target = entry.Key.Layout.GetField(line.Substring(dot + 1, equals - dot - 1));
            target.SetValue(entry.Value, Convert.ChangeType(line.Substring(equals + 1), target.FieldType, CultureInfo.InvariantCulture));
            entry.Key.Write(entry.Value);
        }
    }
}
