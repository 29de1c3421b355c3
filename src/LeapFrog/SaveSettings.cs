using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using WindowsPhoneGame1;

namespace LeapFrog
{
    /// <summary>
    /// The game's saved data, kept as XML in the application's isolated storage.
    /// </summary>
    public class SaveSettings
    {
        const string FileName = "SaveSettings.xml";

        public List<HighScore> highScores = new List<HighScore>();

        /// <summary>
        /// Reads what Save wrote, or gives empty settings when nothing was saved yet.
        /// </summary>
        public static SaveSettings Load()
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!store.FileExists(FileName))
                    return new SaveSettings();
                using (var stream = store.OpenFile(FileName, FileMode.Open))
                    return (SaveSettings)new XmlSerializer(typeof(SaveSettings)).Deserialize(stream);
            }
        }

        public void Save()
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            using (var stream = store.OpenFile(FileName, FileMode.Create))
                new XmlSerializer(typeof(SaveSettings)).Serialize(stream, this);
        }
    }
}
