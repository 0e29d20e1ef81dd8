/*
 * Shared static game state (difficulty, level, ball color, elapsed time and sound flag) plus a
 * best-time store kept as scores.xml in the application's isolated storage. The file has a SCORES
 * root holding SCORE elements whose LEVEL, DIFFICALTY and TIME attributes form one record per
 * level and difficulty label. GetHighScore reads the TIME of the first matching record, and
 * WritePotentialHighScore creates, updates or appends a record. Whether a time is actually better
 * is decided by the caller. Each call opens its own store, and a read stream is closed before the
 * file is reopened for writing.
 */
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml.Linq;

namespace ShootNumbers
{
    internal static class Globals
    {
        public enum Difficalties
        {
            easy = 0,
            hard = 1
        }
        public static Difficalties difficalty = Difficalties.easy;       // cDifficalty
        public static int gamelevel = 1;        // level
        public static Colors gamecolor = Colors.Red;        // color
        public static int gametime = 0;         // time
        public static bool isSound = true;

        /// <summary>
        /// Returns -1 when the file or a matching record is absent; int.Parse throws if a record's
        /// LEVEL or TIME is not an integer, and the label must match exactly, case included.
        /// </summary>
        public static int GetHighScore(int level, string cDifficalty)
        {
            using (IsolatedStorageFile ISF = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!ISF.FileExists("scores.xml"))
                {
                    return -1;
                }

                IsolatedStorageFileStream isfsLoad = new IsolatedStorageFileStream("scores.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read, ISF);
                XDocument xdocLoad = XDocument.Load(isfsLoad);
                // Closing before querying works because XDocument.Load has already read the whole
                // stream into memory.
                isfsLoad.Close();
                
                var scores =
                from score in xdocLoad.Descendants("SCORE")
                where int.Parse(score.Attribute("LEVEL").Value) == level && score.Attribute("DIFFICALTY").Value == cDifficalty
                select new
                {
                    cLevel = score.Attribute("LEVEL").Value,
                    cDifficalty = score.Attribute("DIFFICALTY").Value,
                    cTime = score.Attribute("TIME").Value
                };

                // When duplicates exist, only the first match in document order is used.
                if (scores.Count() > 0)
                {
                    return int.Parse(scores.ElementAt(0).cTime);
                }

                return -1;
            }

        }

        /// <summary>
        /// Writes time unconditionally: a missing file is created with one record, an existing
        /// match has its TIME overwritten, and otherwise a new SCORE is appended under SCORES.
        /// </summary>
        public static void WritePotentialHighScore(int level, string cDifficalty, int time)
        {
            using (IsolatedStorageFile ISF = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!ISF.FileExists("scores.xml"))
                {
                    IsolatedStorageFileStream isfsSave = new IsolatedStorageFileStream("scores.xml", System.IO.FileMode.Create, ISF);
                    XDocument xdocSave = new XDocument(
                        new XDeclaration("1.0", "utf-8", "yes"),
                        new XElement("SCORES",
                            new XElement("SCORE",
                                new XAttribute("LEVEL", level),
                                new XAttribute("DIFFICALTY", cDifficalty),
                                new XAttribute("TIME", time))));
                    xdocSave.Save(isfsSave);
                    isfsSave.Close();
                }
                else
                {
                    IsolatedStorageFileStream isfsLoad = new IsolatedStorageFileStream("scores.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read, ISF);
                    XDocument xdocLoad = XDocument.Load(isfsLoad);
                    isfsLoad.Close();

                    // This query compares LEVEL as text against cLevel, so for level 3 only an
                    // attribute reading exactly "3" counts.
                    string cLevel = level.ToString();
                    
                    var scores =
                    from score in xdocLoad.Descendants("SCORE")
                    where score.Attribute("LEVEL").Value == cLevel && score.Attribute("DIFFICALTY").Value == cDifficalty
                    select new
                    {
                        cLevel = score.Attribute("LEVEL").Value,
                        cDifficalty = score.Attribute("DIFFICALTY"),
                        cTime = score.Attribute("TIME").Value
                    };



                    if (scores.Count() > 0)
                        {
                            // Every SCORE whose parsed LEVEL and label match gets the new TIME, so
                            // duplicates stay in step.
                            foreach (XElement element in xdocLoad.Element("SCORES").Elements("SCORE"))
                            if (int.Parse(element.Attribute("LEVEL").Value) == level && element.Attribute("DIFFICALTY").Value == cDifficalty)
                                {
                                    element.Attribute("TIME").Value = time.ToString();
                                }
                            // FileMode.Create truncates the existing file, so the whole document
                            // is rewritten rather than patched.
                            isfsLoad = new IsolatedStorageFileStream("scores.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write, ISF);
                            xdocLoad.Save(isfsLoad);
                            isfsLoad.Close();
                            return;
                        }
                        else
                        {
                            xdocLoad.Element("SCORES").Add(new XElement("SCORE",
                                new XAttribute("LEVEL", level),
                                new XAttribute("DIFFICALTY", cDifficalty),
                                new XAttribute("TIME", time)));

                            isfsLoad = new IsolatedStorageFileStream("scores.xml", System.IO.FileMode.Create, System.IO.FileAccess.Write, ISF);
                            xdocLoad.Save(isfsLoad);
                            isfsLoad.Close();
                            return;
                        }

                }
            }
        }
 
    }
}
