// Stand-in for an Android phone (see Program.cs): the few files and block devices the phone shows, with the
// partitions' bytes served from the files it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace AndroidPhone
{
    internal sealed class PhoneStorage
    {
        public const string Disk = "/dev/block/mmcblk0";
        public const string ByNameFolder = "/dev/block/platform/standin/by-name";

        private readonly PhoneOptions options;
        private readonly SortedSet<string> folders = new SortedSet<string>(StringComparer.Ordinal);
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();
        private readonly Dictionary<string, string> links = new Dictionary<string, string>();
        /// <summary>Block device path to the host files that hold its bytes, in order.</summary>
        private readonly Dictionary<string, string[]> blockDevices = new Dictionary<string, string[]>();

        public PhoneStorage(PhoneOptions options)
        {
            this.options = options;
            foreach (var folder in new[] { "/", "/proc", "/dev", "/dev/block", "/dev/block/platform", "/dev/block/platform/standin", "/sdcard", "/system" })
                folders.Add(folder);

            var partitions = options.Partitions.Select((p, i) => new { Name = p.Key, File = p.Value, Number = i + 1, Path = Disk + "p" + (i + 1) }).ToList();
            if (partitions.Count > 0)
                blockDevices[Disk] = partitions.Select(p => p.File).ToArray();
            foreach (var p in partitions)
                blockDevices[p.Path] = new[] { p.File };

            // /proc/partitions: major, minor, size in 1 KiB blocks, name.
            var table = new StringBuilder("major minor  #blocks  name\n\n");
            if (partitions.Count > 0)
            {
                table.AppendFormat(" 179        0 {0,10} mmcblk0\n", partitions.Sum(p => Size(p.Path)) / 1024);
                foreach (var p in partitions)
                    table.AppendFormat(" 179 {0,8} {1,10} mmcblk0p{0}\n", p.Number, Size(p.Path) / 1024);
            }
            texts["/proc/partitions"] = table.ToString();

            switch (options.Table)
            {
                case PartitionTable.ByName:
                    folders.Add(ByNameFolder);
                    foreach (var p in partitions)
                        links[ByNameFolder + "/" + p.Name] = p.Path;
                    break;
                case PartitionTable.Mtd:
                    texts["/proc/mtd"] = "dev:    size   erasesize  name\n" +
                        string.Concat(partitions.Select(p => $"mtd{p.Number}: {Size(p.Path):x8} 00020000 \"{p.Name}\"\n"));
                    break;
                case PartitionTable.Emmc:
                    texts["/proc/emmc"] = "dev:        size     erasesize name\n" +
                        string.Concat(partitions.Select(p => $"mmcblk0p{p.Number}: {Size(p.Path):x8} 00000200 \"{p.Name}\"\n"));
                    break;
                case PartitionTable.Dumchar:
                    long start = 0;
                    var dumchar = new StringBuilder("Part_Name    Size               StartAddr         Type   MapTo\n");
                    foreach (var p in partitions)
                    {
                        dumchar.AppendFormat("{0,-12} 0x{1:x16} 0x{2:x16} 2   {3}\n", p.Name, Size(p.Path), start, p.Path);
                        start += Size(p.Path);
                    }
                    texts["/proc/dumchar_info"] = dumchar.ToString();
                    break;
            }
        }

        public long Size(string blockDevice) => blockDevices[blockDevice].Sum(f => new FileInfo(f).Length);

        public static string Combine(string cwd, string path)
        {
            var full = path.StartsWith("/") ? path : (cwd.TrimEnd('/') + "/" + path);
            var parts = new List<string>();
            foreach (var part in full.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == ".")
                    continue;
                if (part == "..")
                {
                    if (parts.Count > 0) parts.RemoveAt(parts.Count - 1);
                    continue;
                }
                parts.Add(part);
            }
            return "/" + string.Join("/", parts);
        }

        public string Resolve(string path)
        {
            // After eight hops the path is returned as it stands, unlike Linux, which gives up
            // with an error after 40 links.
            for (int i = 0; i < 8 && links.TryGetValue(path, out var target); i++)
                path = target;
            return path;
        }

        public bool IsFolder(string path) => folders.Contains(path);
        public bool IsLink(string path, out string target) => links.TryGetValue(path, out target);
        public bool IsBlockDevice(string path) => blockDevices.ContainsKey(Resolve(path));
        public bool Exists(string path) => IsFolder(path) || links.ContainsKey(path) || texts.ContainsKey(path) || blockDevices.ContainsKey(path);

        public string ReadText(string path) => texts.TryGetValue(Resolve(path), out var text) ? text : null;

        /// <summary>The bytes of a block device, file after file.</summary>
        public IEnumerable<ArraySegment<byte>> ReadBlockDevice(string path)
        {
            foreach (var file in blockDevices[Resolve(path)])
            {
                using (var stream = File.OpenRead(file))
                {
                    var buffer = new byte[64 * 1024];
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                        yield return new ArraySegment<byte>(buffer, 0, n);
                }
            }
        }

        public IEnumerable<string> Children(string folder)
        {
            var prefix = folder == "/" ? "/" : folder + "/";
            return folders.Concat(links.Keys).Concat(texts.Keys).Concat(blockDevices.Keys)
                .Where(p => p.Length > prefix.Length && p.StartsWith(prefix, StringComparison.Ordinal) && p.IndexOf('/', prefix.Length) < 0)
                .Distinct().OrderBy(p => p, StringComparer.Ordinal);
        }

        /// <summary>Paths matching a pattern with '*' (within one path part), sorted; none if nothing matches.</summary>
        public List<string> Glob(string cwd, string pattern)
        {
            var full = Combine(cwd, pattern);
            // Only '*' is special here, so '?' and brackets match themselves, unlike the shell. A
            // pattern that matches nothing gives an empty list, where sh passes the pattern on
            // unchanged.
            var regex = new Regex("^" + string.Join("[^/]*", full.Split('*').Select(Regex.Escape)) + "$");
            return folders.Concat(links.Keys).Concat(texts.Keys).Concat(blockDevices.Keys)
                .Where(p => regex.IsMatch(p)).Distinct().OrderBy(p => p, StringComparer.Ordinal).ToList();
        }
    }
}
