/*
 * Keeps a per-user disk cache under Settings.cache_path plus the username, holding one XML file
 * per Subscription and a plain-text tag index. GetCachePath builds that folder and creates it when
 * needed; every read and write goes through it. CacheData writes the tag index and exports each
 * tagged subscription, and LoadTags reads the index back into Tags whose subscriptions carry only
 * titles. Errors are caught, logged through LogManager and reported as false, null or empty
 * results rather than thrown. A storage-card path is found once and kept in a static field.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using elvorix.ReaderEngine.Utilities;
using elvorix.ReaderEngine.Objects;

namespace elvorix.ReaderEngine.Adapters
{
	public class CacheEngine
	{

        /// <summary>
        /// Name of the tag index file, which sits in the user cache folder next to the subscription
        /// XML files.
        /// </summary>
        private static string _TAGS_FILE_NAME = "tags.eee";

        /// <summary>
        /// Stays empty until InitializeStorageCardPath finds a match; a non-empty value also means
        /// the search has already succeeded.
        /// </summary>
        private static string _STORAGE_CARD = String.Empty;

        public static string storage_card_path
        {
            get
            {
                return _STORAGE_CARD;
            }
        }

        /// <summary>
        /// Moves rather than copies: an existing destination tree is deleted first so
        /// Directory.Move can succeed, and the source is gone afterwards. If the move throws after
        /// that delete, the result is false and the old destination is already removed.
        /// </summary>
        public static bool CopyCache(string source, string dest)
        {
            try
            {
                if (Directory.Exists(dest))
                    Directory.Delete(dest, true);
                Directory.Move(source, dest);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns at once when a path was found before; otherwise takes the first root entry that
        /// qualifies, and returns false when none does.
        /// </summary>
        public static bool InitializeStorageCardPath()
        {
            DirectoryInfo d = new DirectoryInfo("\\");
            //Check the instance
            if (_STORAGE_CARD.Length > 0)
            {
                return true;
            }
            //Search for storage card
            FileAttributes attr = FileAttributes.Directory | FileAttributes.Temporary;
            foreach (FileSystemInfo info in d.GetFileSystemInfos())
            {
                // Both attribute bits must be set, so an ordinary folder with only Directory fails
                // this test.
                if ((info.Attributes & attr) == attr)
                {
                    _STORAGE_CARD = info.FullName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the whole cache root recursively, covering every user's folder; GetCachePath
        /// recreates the current user's folder on its next call.
        /// </summary>
        public static bool EmptyCache()
        {
            DirectoryInfo d = new DirectoryInfo(Settings.cache_path);
            try
            {
                d.Delete(true);
                return true;
            }
            catch (Exception e)
            {
                LogManager.LogError("CacheEngine.EmptyCache", e.Message);
                return false;
            }
        }

		//Opens the project repository and finds the ids of the files saved in the user repository
        public static string[] GetCacheFileList()
        {
            // Null, not an empty array, is returned when the folder is unavailable or caching is
            // off; DoesCacheExist treats null and empty alike.
            string[] files = null;
            string path = GetCachePath();
            //No ids are saved in the user path
            if( path.Length == 0 || ! Settings.caching_enabled )
                return files;

            //Directory access
            DirectoryInfo d = new DirectoryInfo( path );
            
            //File access
            FileInfo[] res = d.GetFiles("*.xml");

            files = new string[ res.Length ];
            for (int i = 0; i < res.Length; ++i)
            {
                // Strips every ".xml" occurrence, so "TechNews.xml" gives "TechNews". That name is
                // already sanitized, and passing it to ImportSubscription sanitizes it again
                // without change.
                files[i] = res[i].Name.Replace(".xml", String.Empty );
            }

            return files;
        }

        //Calculates the cache size in bytes
        public static long GetCacheSize()
        {
            long res = 0;
            string path = GetCachePath();
            if (path.Length == 0 || !Settings.caching_enabled)
                return res;

            DirectoryInfo d = new DirectoryInfo(path);
            // Only the subscription XML files are summed, so the tag index file is left out of the
            // size.
            FileInfo[] files = d.GetFiles("*.xml");
            for (int i = 0; i < files.Length; ++i)
            {
                res += files[i].Length;
            }

            return res;
        }

        //Gets the project repository
        private static string GetCachePath()
        {
            // The username is joined straight onto cache_path, so cache_path has to end with a
            // separator for the user folder to be nested inside it.
            string path = Settings.cache_path + Settings.username + Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    // An empty string marks failure; the list and size methods check for it via
                    // Length == 0.
                    return string.Empty;
                }
            }
            return path;
        }

        //Gets the full path of the file with the informed id
        private static string GetCachePath(string file_name)
        {
            // \W removes every character that is not a letter, digit or underscore, so "Tech
            // News!" becomes "TechNews". Titles differing only in such characters therefore share
            // one file.
            file_name = Regex.Replace(file_name, "[\\W]", string.Empty);
            return GetCachePath() + file_name + ".xml";
        }

        //Imports a subscription from the user repository, given an id of the file to be loaded
        public static Subscription ImportSubscription(string item_name)
        {
            Subscription s = null;
            XmlSerializer serializerObj = null;
			try
			{
                // Create an XmlSerializer
                using (TextReader reader = new StreamReader(GetCachePath(item_name)))
                {
                    serializerObj = new XmlSerializer(typeof(Subscription));
                    // Load the object saved above
                    s = (Subscription)serializerObj.Deserialize(reader);
                    serializerObj = null;
                }
			}
			catch (Exception e)
			{
                LogManager.LogError("CacheEngine.ImportSubscription", e.Message);
			}
            return s;
        }

        //Exports a subscription from the informed profile to the user repository
        public static bool ExportSubscription( Subscription item )
        {
            bool success = false;
            XmlSerializer serializerObj = null;
			try
			{
                // The file is named after the sanitized title, and StreamWriter replaces any
                // existing file of that name.
                using (TextWriter writer = new StreamWriter(GetCachePath(item.title)))
                {
                    serializerObj = new XmlSerializer(typeof(Subscription));
                    serializerObj.Serialize(writer, item);
                    serializerObj = null;
                    success = true;
                }
			}
			catch (Exception e)
			{
                LogManager.LogError("CacheEngine.ExportSubscription", e.Message);
			}
            return success;
        }

        /// <summary>
        /// Each index line has the form "name~title1`title2`". A missing file or a line without "~"
        /// is logged, and the tags read before that point are still returned.
        /// </summary>
        public static Tags LoadTags()
        {
            Tags tag_set = new Tags();
            try
            {
                using (TextReader reader = new StreamReader(GetCachePath() + _TAGS_FILE_NAME))
                {
                    string n;
                    while ((n = reader.ReadLine()) != null)
                    {
                        //Create tag names
                        string[] temp = n.Split('~');
                        Tag t = new Tag();
                        t.name = temp[0];

                        //Create tag subscriptions
                        temp = temp[1].Split('`');
                        for (int i = 0; i < temp.Length; ++i)
                        {
                            if (temp[i].Length > 0)
                            {
                                // Only the title is filled in; the full subscription has to be
                                // loaded separately through ImportSubscription.
                                Subscription s = new Subscription();
                                s.title = temp[i];
                                t.subscriptions.Add(s);
                            }
                        }

                        tag_set.Add(t);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogError("CacheEngine.LoadTags", e.Message);
            }

            return tag_set;
        }

        /// <summary>
        /// Rewrites the tag index from scratch, because append is false, and exports each tagged
        /// subscription along the way. A tag "Tech" holding "Alpha" and "Beta" becomes the line
        /// "Tech~Alpha`Beta`". A failed export is only logged and does not change the true result.
        /// </summary>
        public static bool CacheData(ref Tags items)
        {
            try
            {
                using (TextWriter Writer = new StreamWriter(GetCachePath() + _TAGS_FILE_NAME, false))
                {
                    for (int i = 0; i < items.Count; ++i)
                    {
                        Tag t = items.Get(i);

                        //Format tag structure
                        StringBuilder sb = new StringBuilder(t.name);

                        //Save tag name
                        sb.Append("~");

                        //Save subscriptions
                        for (int j = 0; j < t.subscriptions.Count; ++j)
                        {
                            // The raw title goes into the index, while the file name is sanitized;
                            // LoadTags titles pass through the same sanitizing on import, so they
                            // still find the file.
                            ExportSubscription(t.subscriptions.Get(j)); //Save the subscription
                            sb.Append(t.subscriptions.Get(j).title ); //Append subscription title
                            sb.Append("`");
                        }

                        Writer.WriteLine( sb.ToString() );
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LogManager.LogError("CacheEngine.SaveTagsStructure", e.Message);
                return false;
            }
        }

        //Checks if the project repository has at least one file
        public static bool DoesCacheExist()
        {
            // A disabled or unavailable cache yields null here and so counts as no cache.
            string[] files = GetCacheFileList();

            //Empty repository
            if (files == null || files.Length <= 0)
            {
                //No files
                return false;
            }

            //At least one file exists in the directory
            return true;
        }
	}
}
