/*
 * Keeps the user's scan profiles in a static list that is loaded from an XML file under the
 * roaming application-data folder and written back to it. The static constructor calls Refresh, so
 * the first use of any member reads the file, or fills and saves four default profiles when none
 * were read. Save rebuilds the whole XML tree from ScanProfiles and then stores the time in a
 * per-user registry value, which LastUpdated reads back. The enums and the PaperSize and
 * ScanProfile classes hold each profile's settings, and the enum member names are the text stored
 * in the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ClickScan.Common.Config
{
    public static class ClickScanConfig
    {
        /// <summary>
        /// Refresh replaces this with a new list each time, so a reference kept to the old list
        /// does not see later loads.
        /// </summary>
        public static List<ScanProfile> ScanProfiles { get; private set; }

        /// <summary>
        /// Fixed path under the roaming application-data folder. Save creates its folder when
        /// missing, Refresh reads it only if it exists, and InstallDate uses its creation time.
        /// </summary>
        public static readonly string ConfigFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elmevel\\ClickScan\\ClickScan.config");
           
        /// <summary>
        /// Width and Height are in thousandths of an inch, as the names show: 8.5 inches is stored
        /// as 8500. IsAuto is left false on each entry. The first entry, Letter, is the paper size
        /// of every profile made by CreateDefaultProfile.
        /// </summary>
        public static readonly PaperSize[] PaperSizeList = new PaperSize[]
        {
            new PaperSize { Name = "Letter (8.5\" x 11\")", Width = 8500, Height = 11000, },
            new PaperSize { Name = "Legal (8.5\" x 14\")", Width = 8500, Height = 14000, },
            new PaperSize { Name = "A4 (8.27\" x 11.69\")", Width = 8270, Height = 11690, },
            new PaperSize { Name = "A5 (5.83\" x 8.27\")", Width = 5830, Height = 8270, },
            new PaperSize { Name = "A6 (4.13\" x 5.83\")", Width = 4130, Height = 5830, },
            new PaperSize { Name = "B5 (6.93\" x 9.84\")", Width = 6930, Height = 9840, },
            new PaperSize { Name = "B6 (4.92\" x 6.93\")", Width = 4920, Height = 6930, },
        };

        /// <summary>
        /// Pairs each resolution with its label; for example, 300 becomes the pair (300, "300
        /// dpi").
        /// </summary>
        public static readonly List<KeyValuePair<int,string>> DpiList = new int[] { 150, 300, 400, 600 }.Select(x => new KeyValuePair<int, string>(x, x + " dpi")).ToList();

        /// <summary>
        /// Runs once, before the first use of any member, so ScanProfiles is filled before it is
        /// read. When defaults are needed, this also writes the file and the registry value.
        /// </summary>
        static ClickScanConfig()
        {
            Refresh();
        }

        /// <summary>
        /// Rebuilds ScanProfiles from the file. Any exception while reading is shown to the user,
        /// and the profiles read before it are kept; the file is left as it is. Otherwise, when no
        /// profile was read, the four defaults are added and written back to the file.
        /// </summary>
        public static void Refresh()
        {
            ScanProfiles = new List<ScanProfile>();
            if (File.Exists(ConfigFileName))
            {
                try
                {
                    // Bad XML, a missing version attribute, a missing scanProfiles, source,
                    // paperSize or output element, or a value that fails to parse all end in the
                    // catch below.
                    var doc = XDocument.Load(ConfigFileName);
                    if (doc.Root.Name != "clickScan")
                        throw new InvalidDataException("Couldn't find root <clickScan> node.");

                    if (doc.Root.Attribute("version").Value != "1")
                        throw new InvalidDataException("Invalid config version \"" + doc.Root.Attribute("version") + "\".");

                    // Only scanProfile children of scanProfiles are read. An empty scanProfiles
                    // element gives no profiles, which leads to the defaults below.
                    var scanProfiles = doc.Root.Element("scanProfiles").Elements("scanProfile");
                    foreach (var scanProfile in scanProfiles)
                    {
                        var source = scanProfile.Element("source");
                        var paperSize = source.Element("paperSize");
                        var output = scanProfile.Element("output");

                        // A missing attribute falls back to the default given in the call; for
                        // example, no dpi gives 300, while name, folder and output name fall back
                        // to null. Enum.Parse matches the member names that Save writes with
                        // ToString, so a stored "FeederDouble" maps back to that member.
                        var sp = new ScanProfile
                        {
                            Name = GetAttributeValue(scanProfile, "name"),
                            Source = (ScanSource)Enum.Parse(typeof(ScanSource), GetAttributeValue(source, "source", "FeederSingle")),
                            Dpi = int.Parse(GetAttributeValue(source, "dpi", "300")),
                            ColorDepth = (ColorDepth)Enum.Parse(typeof(ColorDepth), GetAttributeValue(source, "colorDepth", "Grayscale")),
                            OutputFolder = GetAttributeValue(output, "folder"),
                            OutputName = GetAttributeValue(output, "name"),
                            OutputFormat = (OutputFormat)Enum.Parse(typeof(OutputFormat), GetAttributeValue(output, "format", "PNG")),
                            OutputScale = int.Parse(GetAttributeValue(output, "scale", "100")),
                            OutputExistingAction = (ExistingAction)Enum.Parse(typeof(ExistingAction), GetAttributeValue(output, "existingAction", "IncreasePageNumber")),
                            PaperSize = new PaperSize
                            {
                                Name = GetAttributeValue(paperSize, "name"),
                                IsAuto = bool.Parse(GetAttributeValue(paperSize, "isAuto", "true")),
                                Width = int.Parse(GetAttributeValue(paperSize, "width", "0")),
                                Height = int.Parse(GetAttributeValue(paperSize, "height", "0")),
                            },
                        };
                        ScanProfiles.Add(sp);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                    // Returning here skips the default-profile step, so a file that fails before
                    // its first profile leaves ScanProfiles empty.
                    return;
                }
            }

            if (ScanProfiles.Count == 0)
            {
                LoadDefaultProfiles();
            }
        }

        /// <summary>
        /// Adds the four built-in profiles to the current list and saves at once, so the file
        /// exists with them afterwards.
        /// </summary>
        private static void LoadDefaultProfiles()
        {
            ScanProfiles.Add(CreateDefaultProfile("Greyscale Document [feeder]", ScanSource.FeederSingle, ColorDepth.Grayscale));
            ScanProfiles.Add(CreateDefaultProfile("Color Document [feeder]", ScanSource.FeederSingle, ColorDepth.Color));
            ScanProfiles.Add(CreateDefaultProfile("Greyscale Document [flatbed]", ScanSource.Flatbed, ColorDepth.Grayscale));
            ScanProfiles.Add(CreateDefaultProfile("Color Document [flatbed]", ScanSource.Flatbed, ColorDepth.Color));
            Save();
        }

        /// <summary>
        /// Returns the attribute's text, or defaultValue when the attribute is absent. The element
        /// itself must not be null, since el.Attribute is called on it.
        /// </summary>
        private static string GetAttributeValue(XElement el, XName name, string defaultValue = null)
        {
            var attr = el.Attribute(name);
            if (attr != null) return attr.Value;
            else return defaultValue;
        }

        /// <summary>
        /// Writes the whole list and replaces the file's contents. The element layout matches what
        /// Refresh reads, with paperSize nested inside source.
        /// </summary>
        public static void Save()
        {
            XDocument doc = new XDocument();
            XElement app = new XElement("clickScan");
            app.SetAttributeValue("version", "1");

            var scanProfilesEl = new XElement("scanProfiles");
            foreach (var sp in ScanProfiles)
            {
                var spEl = new XElement("scanProfile");
                spEl.SetAttributeValue("name", sp.Name);

                var sourceEl = new XElement("source");
                sourceEl.SetAttributeValue("source", sp.Source.ToString());
                sourceEl.SetAttributeValue("dpi", sp.Dpi.ToString());
                sourceEl.SetAttributeValue("colorDepth", sp.ColorDepth.ToString());

                var paperSizeEl = new XElement("paperSize");
                paperSizeEl.SetAttributeValue("name", sp.PaperSize.Name);
                paperSizeEl.SetAttributeValue("isAuto", sp.PaperSize.IsAuto.ToString());
                // Width and height are stored only for fixed sizes. An auto size is read back with
                // width and height 0, the defaults used in Refresh.
                if (!sp.PaperSize.IsAuto)
                {
                    paperSizeEl.SetAttributeValue("width", sp.PaperSize.Width.ToString());
                    paperSizeEl.SetAttributeValue("height", sp.PaperSize.Height.ToString());
                }
                sourceEl.Add(paperSizeEl);
                spEl.Add(sourceEl);

                var outputEl = new XElement("output");
                outputEl.SetAttributeValue("folder", sp.OutputFolder);
                outputEl.SetAttributeValue("name", sp.OutputName);
                outputEl.SetAttributeValue("format", sp.OutputFormat.ToString());
                outputEl.SetAttributeValue("scale", sp.OutputScale.ToString());
                outputEl.SetAttributeValue("existingAction", sp.OutputExistingAction.ToString());
                spEl.Add(outputEl);

                scanProfilesEl.Add(spEl);
            }
            app.Add(scanProfilesEl);
            doc.Add(app);

            // Creates the folder tree when it is missing, so the first save on a new machine
            // succeeds; it does nothing when the folders exist.
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFileName));
            doc.Save(ConfigFileName);
            // Set only after the file write returns, so an exception from doc.Save leaves the
            // stored time unchanged.
            LastUpdated = DateTime.Now;
        }

        /// <summary>
        /// Read from the current user's registry on each access, where CreateSubKey opens the key
        /// or creates it. When no value is stored or it won't parse, DateTime.MaxValue is returned.
        /// </summary>
        public static DateTime LastUpdated
        {
            get
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Elmevel\\ClickScan"))
                {
                    string val = key.GetValue("ConfigLastUpdated") as string;
                    DateTime dtVal;
                    if (DateTime.TryParse(val, out dtVal))
                        return dtVal;
                    else
                        return DateTime.MaxValue;
                }
            }
            private set
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Elmevel\\ClickScan"))
                {
                    // The "u" format is sortable, with no culture-specific month names, so
                    // TryParse can read it back. It marks the time as UTC, so it is written in UTC
                    // and read back as local time.
                    key.SetValue("ConfigLastUpdated", value.ToUniversalTime().ToString("u"));
                }
            }
        }

        // Returns the DateTime that ClickScan was installed, based on the creation date of the config file.
        public static DateTime InstallDate
        {
            get
            {
                // With no file yet, the current time is returned, so the value changes from call
                // to call until the first Save.
                if(File.Exists(ConfigFileName)) {
                    return File.GetCreationTime(ConfigFileName);
                }
                return DateTime.Now;
            }
        }

        /// <summary>
        /// With no name given, picks the first free name: if "New Profile" and "New Profile 1"
        /// exist, the loop returns "New Profile 2". The new profile is not added to ScanProfiles
        /// here.
        /// </summary>
        public static ScanProfile CreateDefaultProfile(string name = null, ScanSource source = ScanSource.FeederSingle, ColorDepth colors = ColorDepth.Grayscale)
        {
            if (name == null)
            {
                name = "New Profile";
                int i = 1;
                while (ScanProfiles.Any(x => x.Name == name))
                {
                    name = "New Profile " + i++;
                }
            }

            // PaperSize is the Letter object from PaperSizeList itself, not a copy, so setting its
            // fields through one profile changes that shared entry and every other profile holding
            // it.
            return new ScanProfile
            {
                Name = name,
                Source = source,
                ColorDepth = colors,

                OutputFormat = OutputFormat.PNG,
                OutputExistingAction = ExistingAction.IncreasePageNumber,
                OutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                OutputName = "%name%%page%",

                PaperSize = PaperSizeList[0],
                OutputScale = 100,
                Dpi = 300,
            };
        }
    }

    /// <summary>
    /// Member names are stored as text in the file, so renaming a member makes Enum.Parse fail on
    /// files that use the old name.
    /// </summary>
    public enum OutputFormat
    {
        PNG,
        JPEG,
        BMP,
        GIF,
        TIFF,
    }

    public enum ColorDepth
    {
        Grayscale,
        Color,
        /// <summary>
        /// The Description text is not what is stored; the file holds the member name
        /// BlackAndWhite.
        /// </summary>
        [Description("Black & White")]
        BlackAndWhite,
    }

    public enum ExistingAction
    {
        Overwrite,
        [Description("Increase Page Number")]
        IncreasePageNumber,
    }

    public enum ScanSource
    {
        Flatbed,
        /// <summary>
        /// FeederSingle is the default source both in CreateDefaultProfile and when the file has no
        /// source attribute.
        /// </summary>
        [Description("Feeder")]
        FeederSingle,
        [Description("Feeder [duplex]")]
        FeederDouble
    }

    /// <summary>
    /// IsAuto marks a size with no fixed dimensions, and Save then leaves out width and height.
    /// </summary>
    public class PaperSize
    {
        public string Name { get; set; }

        public bool IsAuto { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// One named set of scan and output settings, written to the file as one scanProfile element.
    /// </summary>
    public class ScanProfile
    {
        public string Name { get; set; }

        public ScanSource Source { get; set; }
        public int Dpi { get; set; }
        public PaperSize PaperSize { get; set; }
        public ColorDepth ColorDepth { get; set; }
        public ExistingAction OutputExistingAction { get; set; }
        public string OutputFolder { get; set; }
        public string OutputName { get; set; }
        public OutputFormat OutputFormat { get; set; }
        public int OutputScale { get; set; }

        /// <summary>
        /// Neither written by Save nor read by Refresh, so it is false on every profile after a
        /// load.
        /// </summary>
        public bool IsNew { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
