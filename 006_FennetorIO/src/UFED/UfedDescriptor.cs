/*
 * Reads a UFED description file, an INI-like text of bracketed section headers followed by
 * name=value lines, into a UfedDescriptor holding case metadata and a list of UfedImage entries.
 * Parse first groups the file's lines into sections keyed by header text. It then requires both a
 * [General] section, which fills the metadata, and a [Dumps] section, which fills the images. Each
 * [Dumps] line picks a handler by its key. XML entries become single-part images, and Image*
 * entries take their name and block count from a section named after the key and their part list
 * from a section named after the value. FileDump entries consult the shared [FileDump] section.
 * Hashes come from optional [MD5] and [SHA256] sections keyed by dump file name, and every part
 * name is joined with the directory that holds the description file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;

// UFED description file parser
namespace Fennetor.IO.UFED
{
    /// <summary>
    /// One dump listed in the description file; its Path and ImageParts hold names joined with the
    /// description file's directory once SetImageParts has succeeded.
    /// </summary>
    public sealed class UfedImage
    {
        /// <summary>
        /// Читабельное имя образа
        /// </summary>
        public string ImageName;

        /// <summary>
        /// Parsed from the image's Blocks option; stays 0 for XML entries, file dumps and images
        /// whose Blocks value is missing or not a valid long.
        /// </summary>
        public long Blocks;

        /// <summary>
        /// the first image name
        /// </summary>
        public string FileName;

        /// <summary>
        /// full possible path to the first image part
        /// </summary>
        public string Path;

        /// <summary>
        /// all image parts
        /// </summary>
        public string[] ImageParts;

        /// <summary>
        /// MD5 hesh of whole image
        /// </summary>
        public string Md5;

        /// <summary>
        /// SHA256 hash of the whole image
        /// </summary>
        public string SHA256;

        /// <summary>
        /// Single-part image whose ImageName is the file name itself, with 0 blocks and empty hash
        /// strings when the name is not blank.
        /// </summary>
        internal UfedImage(string rootPath, string fileName)
            : this(fileName, 0, rootPath, new string[] { fileName })
        {
        }

        internal UfedImage(string imageName, long blocks, string rootPath, IEnumerable<string> imagePartNames, string md5 = "", string sha256 = "")
        {
            this.ImageName = imageName;
            this.Blocks = blocks;
            // When the first part name is null or blank, construction stops here, so Md5 and
            // SHA256 stay null and Path and ImageParts stay unset.
            if (!SetImageParts(rootPath, imagePartNames))
            {
                return;
            }

            this.Md5 = md5;
            this.SHA256 = sha256;
        }

        internal UfedImage()
        {
        }

        /// <summary>
        /// FileName is always overwritten with the first name, even a blank one; returns false
        /// without touching Path or ImageParts when that name is blank or the sequence is empty,
        /// otherwise joins every name with rootPath in input order.
        /// </summary>
        internal bool SetImageParts(string rootPath, IEnumerable<string> imagePartNames)
        {
            FileName = imagePartNames.FirstOrDefault();
            if (string.IsNullOrWhiteSpace(FileName))
            {
                return false;
            }
            // Example: rootPath D:\case with names img.001 and img.002 gives Path for img.001
            // under D:\case and ImageParts holding both joined paths in that order.
            Path = Fennetor.IO.Path.Combine(rootPath, FileName);
            ImageParts = imagePartNames.Select(name => Fennetor.IO.Path.Combine(rootPath, name)).ToArray();
            return true;
        }
    }

    /// <summary>
    /// Description of case
    /// Read from the UFED description file
    /// </summary>
    public sealed class UfedDescriptor
    {
        public UfedExtractionType ExtractionType;

        /// <summary>
        /// Holds every [General] option whose name is not a recognised field; these keys are
        /// case-sensitive, unlike the recognised names, and a repeated unrecognised name makes
        /// Dictionary.Add throw out of Parse.
        /// </summary>
        public IDictionary<string, string> GeneralOptions = new Dictionary<string, string>();

        /// <summary>
        /// Filled in the order of the [Dumps] lines; lines of unrecognised kinds add nothing.
        /// </summary>
        public IList<UfedImage> Images = new List<UfedImage>();

        public string ConnectionType;

        public string Vendor;

        public string Device;

        public string ExtractionStartDate;

        public string FullName;

        public string Model;

        /// <summary>
        /// Section keys keep their brackets because GetConfigurationSections stores the whole
        /// trimmed header line, and lookups ignore case.
        /// </summary>
        private const string generalSectionName = "[General]";
        private const string dumpsSectionName = "[Dumps]";
        private const string fileDumpSectionName = "[FileDump]";

        /// <summary>
        /// Instances are created only by Parse.
        /// </summary>
        private UfedDescriptor()
        {
        }

        /// <summary>
        /// Read UFED description file
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static UfedDescriptor Parse(string filepath)
        {
            // Returns null for an empty path, a missing file, or when [General] or [Dumps] is
            // absent; a repeated section header or a repeated option name still throws from
            // Dictionary.Add.
            if (string.IsNullOrEmpty(filepath))
            {
                return null;
            }

            if (!File.Exists(filepath))
            {
                return null;
            }

            using (FileStream fs = FileStream.Create(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs))
            {
                IDictionary<string, IList<string>> sections = GetConfigurationSections(sr);

                if (sections == null)
                {
                    return null;
                }

                // The description file's parent directory is the root that every dump and part
                // name is joined with.
                using (DirectoryInfo ufdRootPath = Directory.GetParent(filepath))
                {
                    UfedDescriptor descr = new UfedDescriptor();

                    IList<string> whatever;
                    // InitGeneralSection always returns true, so only a missing [General] section
                    // makes Parse return null here.
                    if (!sections.TryGetValue(generalSectionName, out whatever) || !InitGeneralSection(descr, whatever))
                        return null;

                    IList<string> dumpsContents;
                    // InitDumpsSection also always returns true, so only a missing [Dumps] section
                    // fails this step.
                    if (!sections.TryGetValue(dumpsSectionName, out dumpsContents) || !InitDumpsSection(ufdRootPath, descr, dumpsContents, sections))
                        return null;

                    return descr;
                }
            }
        }

        /// <summary>
        ///определяем параметры процесса развертывания образа 
        ///также, тип извлечения
        /// </summary>
        private static bool InitGeneralSection(UfedDescriptor descr, IList<string> options)
        {
            // Known names are matched case-insensitively and their values stored verbatim, so a
            // later line with the same known name overwrites the earlier value; ExtractionType
            // maps Physical and Logical and turns any other text into Unknown.
            foreach (string str in options)
            {
                Tuple<string, string> nameValue = GetNameValue(str);

                if (nameValue == null)
                {
                    continue;
                }

                string name = nameValue.Item1;
                string val = nameValue.Item2;

                if (!"ConnectionType".Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    if ("Vendor".Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        descr.Vendor = val;
                    }
                    else if ("ExtractionType".Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if ("Physical".Equals(val, StringComparison.InvariantCultureIgnoreCase))
                        {
                            descr.ExtractionType = UfedExtractionType.Physical;
                        }
                        else if ("Logical".Equals(val, StringComparison.InvariantCultureIgnoreCase))
                        {
                            descr.ExtractionType = UfedExtractionType.Logical;
                        }
                        else
                        {
                            descr.ExtractionType = UfedExtractionType.Unknown;
                        }
                    }
                    else
                    {
                        if ("Device".Equals(name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            descr.Device = val;
                        }
                        else if ("Date".Equals(name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            descr.ExtractionStartDate = val;
                        }
                        else if ("FullName".Equals(name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            descr.FullName = val;
                        }
                        else if ("Model".Equals(name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            descr.Model = val;
                        }
                        else
                        {
                            // Example: the line "Vendor =X" has the name "Vendor " with a trailing
                            // space, because GetNameValue does not trim, so it lands here instead
                            // of in Vendor.
                            descr.GeneralOptions.Add(name, val);
                        }
                    }
                }
                else
                {
                    descr.ConnectionType = val;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies each name=value line into hashCollection with the dump file name as key;
        /// malformed lines are skipped, and a repeated name makes Add throw.
        /// </summary>
        private static void InitHashValues(IDictionary<string, string> hashCollection, IList<string> optionSection)
        {
            foreach (string checksumOption in optionSection)
            {
                Tuple<string, string> checksum = GetNameValue(checksumOption);

                if (checksum == null)
                {
                    continue;
                }

                string option = checksum.Item1;
                string value = checksum.Item2;
                hashCollection.Add(option, value);
            }

        }

        /// <summary>
        /// Каждый файл находится в отдельной секции
        /// </summary>
        private static bool InitDumpsSection(DirectoryInfo rootPath, UfedDescriptor descr, IList<string> dumps, IDictionary<string, IList<string>> sections)
        {
            // The hash maps are built first so that each Image entry can look up its MD5 and
            // SHA256 by dump name; both maps compare keys case-sensitively even though section
            // names do not.
            IDictionary<string, string> md5Values = new Dictionary<string, string>();
            IList<string> md5Section;
            if (sections.TryGetValue("[MD5]", out md5Section))
            {
                InitHashValues(md5Values, md5Section);
            }

            IDictionary<string, string> sha256Values = new Dictionary<string, string>();
            if (sections.TryGetValue("[SHA256]", out md5Section))
            {
                InitHashValues(sha256Values, md5Section);
            }

            // Each [Dumps] line is kind=name: the kind picks the handler, and the name is either
            // the file itself or the header of the section listing its parts.
            foreach (string dumpOption in dumps)
            {
                Tuple<string, string> dumpFile = GetNameValue(dumpOption);

                if (dumpFile == null)
                {
                    continue;
                }

                string dumpType = dumpFile.Item1;
                string dumpName = dumpFile.Item2;

                if ("XML".Equals(dumpType, StringComparison.InvariantCultureIgnoreCase))
                {
                    // XML entries become one-part images named after the file, with no separate
                    // settings section.
                    descr.Images.Add(new UfedImage(rootPath.FullName, dumpName));
                }
                else if (dumpType.StartsWith("Image", StringComparison.InvariantCultureIgnoreCase))
                {
                    //read image settings
                    string configurationRecordId = "[" + dumpType + "]";
                    // Example: Image1=phone.bin reads [Image1] for Name and Blocks and [phone.bin]
                    // for the part list; a missing settings section leaves the name null and
                    // Blocks 0.
                    IList<string> imageGeneralOptions;
                    sections.TryGetValue(configurationRecordId, out imageGeneralOptions);

                    UfedImage image = new UfedImage();

                    if (imageGeneralOptions != null)
                    {
                        InitImageGeneralOptions(image, imageGeneralOptions);
                    }

                    //read image parts
                    string imagePartsRecord = "[" + dumpName + "]";
                    bool noImageParts = false;
                    IList<string> imagePartNames;
                    if (!sections.TryGetValue(imagePartsRecord, out imagePartNames))
                    {
                        noImageParts = true;
                    }

                    string tmp;
                    // Hashes are matched by the dump name from the [Dumps] line, not by individual
                    // part names.
                    if (md5Values.TryGetValue(dumpName, out tmp))
                    {
                        image.Md5 = tmp;
                    }
                    if (sha256Values.TryGetValue(dumpName, out tmp))
                    {
                        image.SHA256 = tmp;
                    }

                    if (noImageParts)
                    {// given by description, there will not be any parts
                        List<string> filepart = new List<string>();
                        filepart.Add(dumpName);
                        image.SetImageParts(rootPath.FullName, filepart);
                    }
                    else
                    {
                        // On a PartsCount mismatch InitImageParts returns false before setting
                        // parts, and the image is still added below with FileName, Path and
                        // ImageParts unset.
                        InitImageParts(image, rootPath.FullName, imagePartNames);
                    }

                    descr.Images.Add(image);
                }
                else if ("FileDump".Equals(dumpType, StringComparison.InvariantCultureIgnoreCase))
                {
                    // FileDump entries always read the shared [FileDump] section rather than one
                    // named after the entry; the image is added only on a Type=TARFolder line,
                    // with the entry value as its single part and no name, blocks or hashes.
                    UfedImage filedump = new UfedImage();

                    IList<string> properties;
                    if (sections.TryGetValue(fileDumpSectionName, out properties))
                    {
                        foreach (string optionRecord in properties)
                        {
                            Tuple<string, string> option = GetNameValue(optionRecord);

                            if (option == null)
                            {
                                continue;
                            }

                            string type = option.Item1;
                            string value = option.Item2;

                            if ("Type".Equals(type, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (!"TARFolder".Equals(value, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Any other Type value ends the scan, so later [FileDump]
                                    // lines are not examined and nothing is added.
                                    break;
                                }
                                List<string> filepart = new List<string>();
                                filepart.Add(dumpName);
                                filedump.SetImageParts(rootPath.FullName, filepart);
                                descr.Images.Add(filedump);
                            }
                        }
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Reads Name and Blocks from an image's settings section; a Blocks value that is not a
        /// valid long is ignored and the earlier value is kept. Always returns true.
        /// </summary>
        private static bool InitImageGeneralOptions(UfedImage image, IList<string> options)
        {
            foreach (string stringOption in options)
            {
                Tuple<string, string> option = GetNameValue(stringOption);

                if (option == null)
                {
                    continue;
                }

                string value = option.Item1;
                string val = option.Item2;

                if ("Name".Equals(value, StringComparison.InvariantCultureIgnoreCase))
                {
                    image.ImageName = val;
                }
                else
                {
                    long size;
                    if ("Blocks".Equals(value, StringComparison.InvariantCultureIgnoreCase) && long.TryParse(val, out size))
                    {
                        image.Blocks = size;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Collects part names from the value side of each line, in order, ignoring the keys, and
        /// checks PartsCount against the count collected so far. Example: 1=a.001, 2=a.002,
        /// PartsCount=2 succeeds, but with PartsCount=2 first the count is still 0, so the method
        /// returns false. A PartsCount that is not an int is ignored.
        /// </summary>
        private static bool InitImageParts(UfedImage image, string rootPath, IList<string> options)
        {
            IList<string> names = new List<string>();

            foreach (string option in options)
            {
                Tuple<string, string> name = GetNameValue(option);

                if (name == null)
                {
                    continue;
                }

                string type = name.Item1;
                string value = name.Item2;
                if ("PartsCount".Equals(type, StringComparison.InvariantCultureIgnoreCase))
                {
                    int count;
                    if (int.TryParse(value, out count) && count != names.Count)
                    {
                        return false;
                    }
                }
                else
                {
                    names.Add(value);
                }
            }

            image.SetImageParts(rootPath, names);

            return true;
        }


        /// <summary>
        /// Splits a line on '=' without trimming either side. Lines with no '=' or more than one
        /// return null, and callers skip them; for example Name=a=b splits into three pieces and is
        /// dropped.
        /// </summary>
        private static Tuple<string, string> GetNameValue(string str)
        {
            if (str.IndexOf('=') == -1)
            {
                return null;
            }

            var part = str.Split(new char[] { '=' });
            if (part.Count() != 2)
            {
                return null;
            }
            return new Tuple<string, string>(part[0], part[1]);
        }


        /// <summary>
        /// Groups trimmed, non-blank lines under the most recent header, where a header is a line
        /// that starts with '[' and ends with ']'. Lines before the first header are dropped, and
        /// header lookups ignore case. A repeated header makes Add throw ArgumentException, and
        /// null is returned only for a null reader.
        /// </summary>
        private static IDictionary<string, IList<string>> GetConfigurationSections(StreamReader reader)
        {
            if (reader == null)
            {
                return null;
            }

            IDictionary<string, IList<string>> sections = new Dictionary<string, IList<string>>(StringComparer.InvariantCultureIgnoreCase);


            string content;
            IList<string> writeTo = null;
            while (!reader.EndOfStream)
            {
                content = reader.ReadLine();

                if (content == null)
                {
                    break;
                }

                content = content.Trim(new Char[] { (char)'\n', (char)'\r', (char)'\t', (char)' ' });

                if (string.IsNullOrWhiteSpace(content))
                {
                    continue;
                }

                if (content[0] == '[' && content.Last() == ']')
                {
                    writeTo = new List<string>();
                    sections.Add(content, writeTo);
                    continue;
                }

                if (writeTo != null)
                {
                    writeTo.Add(content);
                }
            }
            return sections;
        }
    }
}
