/*
 * Downloads, caches and starts game versions on Windows. It fetches a version list and four Java
 * runtime file lists as JSON, then stores each version's assets, libraries, natives and client jar
 * under a root folder taken from settings, and finally builds a java command line and starts the
 * process. Three BackgroundWorker instances run the long jobs: an initial pass (version list, then
 * runtimes), a queue-draining version downloader, and a launcher; each reports back through
 * callbacks on the owning Launcher. The version list must be loaded into
 * minecraftVersionDictionary before any version is downloaded or launched, because both look up
 * the version's JSON address there. Per-version settings such as visibility live in a separate
 * JSON file that is rewritten on every change.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace Minecraft_Launcher
{
    /// <summary>
    /// Holds all launcher state for one owner. The owner's settingsManager must already work when
    /// this is constructed, because the constructor reads settings and may write the root folder
    /// setting back.
    /// </summary>
    public class MinecraftLauncher
    {
        /// <summary>
        /// Owner through which every log line, setting lookup, progress update and completion
        /// callback passes.
        /// </summary>
        private Launcher parent;
        private FileDownloader fileDownloader;
        /// <summary>
        /// One worker per long job: the initial downloader (version list, then runtimes), the
        /// version downloader that drains downloadVersionCodes, and the launcher that downloads and
        /// starts one selected version. The constructor wires each one to its handlers.
        /// </summary>
        private BackgroundWorker backgroundInitialDownloader;
        private BackgroundWorker backgroundVersionDownloader;
        private BackgroundWorker backgroundVersionLauncher;

        /// <summary>
        /// Built from %AppData% and %UserProfile%; the Documents and My Games folders are joined
        /// onto the profile path as literal names.
        /// </summary>
        private string userAppDataPath = "";
        private string userProfilePath = "";
        private string userDocumentsPath = "";
        private string userGamesPath = "";

        private string minecraftVersionManifestUrl = "https://launchermeta.mojang.com/mc/game/version_manifest_v2.json";
        private string minecraftJavaManifestUrl = "https://launchermeta.mojang.com/v1/products/java-runtime/2ec0cc96c44e5a76b9c8b7c39df7210883d12871/all.json";
        /// <summary>
        /// Base for asset objects: a file is fetched from this base, then the first two hash
        /// characters, a slash and the full hash, so the value needs a trailing slash.
        /// </summary>
        private string minecraftResourcesUrl = "https://resources.download.minecraft.net/";

        /// <summary>
        /// Picks between the x64 and x86 runtime names and folders in DefinePaths.
        /// </summary>
        private bool is64bit = false;
        /// <summary>
        /// Top-level key read from the runtime list, either 'windows-x64' or 'windows-x86'.
        /// </summary>
        private string minecraftJavaRuntimeSystemName = "";
        /// <summary>
        /// java.json under the runtime root caches the whole runtime list. Each *IndexPath field
        /// caches one runtime's file list, and each matching *Path field is the folder that
        /// runtime's files are written to and that javaw.exe is started from.
        /// </summary>
        private string minecraftJavaRuntimeIndexPath = "";
        private string minecraftJavaRuntimeLegacy8IndexPath = "";
        private string minecraftJavaRuntimeAlpha16IndexPath = "";
        private string minecraftJavaRuntimeBeta17IndexPath = "";
        private string minecraftJavaRuntimeGamma17IndexPath = "";
        private string minecraftJavaRuntimeRoot = "";
        private string minecraftJavaRuntimeLegacy8Path = "";
        private string minecraftJavaRuntimeAlpha16Path = "";
        private string minecraftJavaRuntimeBeta17Path = "";
        private string minecraftJavaRuntimeGamma17Path = "";

        public Dictionary<string, Dictionary<string, string>> minecraftJavaDictionary;
        /// <summary>
        /// Version id mapped to fields copied from the version list (id, type, url, time,
        /// releaseTime, sha1, complianceLevel). ParseVersionManifest fills it, and
        /// DownloadVersionFiles reads the url to find the version's JSON.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> minecraftVersionDictionary;
        /// <summary>
        /// Version id mapped to setting name and string value, loaded from and saved to
        /// version_settings.json. The Visible flag is one such setting.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> minecraftVersionSettingsDictionary;

        /// <summary>
        /// Root for all game data. Every other path below is derived from it in DefinePaths, so it
        /// has to be resolved first.
        /// </summary>
        private string minecraftDirectory = "";
        private string minecraftVersionManifestCachePath = "";
        private string minecraftVersionSettingsPath = "";
        private string minecraftVersionsPath = "";
        private string minecraftLibrariesPath = "";
        private string minecraftAssetsDirectory = "";
        private string minecraftAssetsIndexesDirectory = "";
        private string minecraftAssetsObjectsDirectory = "";

        /// <summary>
        /// Order matters here. downloadVersionCodes is created before anything can call
        /// DownloadVersions, which locks on it. DefinePaths runs before LoadVersionSettings because
        /// the settings file path is only set in DefinePaths.
        /// </summary>
        public MinecraftLauncher(Launcher sender)
        {
            parent = sender;
            fileDownloader = new FileDownloader();

            backgroundInitialDownloader = new BackgroundWorker();
            backgroundInitialDownloader.WorkerReportsProgress = true;
            backgroundInitialDownloader.DoWork += new DoWorkEventHandler(backgroundInitialDownloader_DoWork);
            backgroundInitialDownloader.ProgressChanged += new ProgressChangedEventHandler(backgroundInitialDownloader_ProgressChanged);
            backgroundInitialDownloader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundInitialDownloader_RunWorkerCompleted);

            downloadVersionCodes = new List<string>();
            backgroundVersionDownloader = new BackgroundWorker();
            backgroundVersionDownloader.WorkerReportsProgress = true;
            backgroundVersionDownloader.DoWork += new DoWorkEventHandler(backgroundVersionDownloader_DoWork);
            backgroundVersionDownloader.ProgressChanged += new ProgressChangedEventHandler(backgroundVersionDownloader_ProgressChanged);
            backgroundVersionDownloader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundVersionDownloader_RunWorkerCompleted);

            backgroundVersionLauncher = new BackgroundWorker();
            backgroundVersionLauncher.WorkerReportsProgress = true;
            backgroundVersionLauncher.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundVersionLauncher_DoWork);
            backgroundVersionLauncher.ProgressChanged += new ProgressChangedEventHandler(backgroundVersionLauncher_ProgressChanged);
            backgroundVersionLauncher.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundVersionLauncher_RunWorkerCompleted);

            this.DefinePaths();

            minecraftJavaDictionary = new Dictionary<string, Dictionary<string, string>>();
            minecraftVersionDictionary = new Dictionary<string, Dictionary<string, string>>();

            this.LoadVersionSettings();
        }

        /// <summary>
        /// Resolves the root folder from the MinecraftDirectory setting, or from a default under
        /// Documents\My Games that is then saved back. It creates the folder if needed, applies the
        /// address overrides, and derives every cache and runtime path from the root with Windows
        /// separators.
        /// </summary>
        private void DefinePaths()
        {
            userAppDataPath = Environment.ExpandEnvironmentVariables("%AppData%");
            userProfilePath = Environment.ExpandEnvironmentVariables("%UserProfile%");
            userDocumentsPath = Path.Combine(userProfilePath, "Documents");
            userGamesPath = Path.Combine(userDocumentsPath, "My Games");

            // An empty setting counts as unset. The default is written back so later runs use the
            // same folder even if the profile layout changes.
            if (parent.settingsManager.GetSetting("MinecraftDirectory") == "")
            {
                minecraftDirectory = Path.Combine(userGamesPath, "Minecraft");
                parent.settingsManager.SetSetting("MinecraftDirectory", minecraftDirectory);
            } else
            {
                minecraftDirectory = parent.settingsManager.GetSetting("MinecraftDirectory");
            }

            if (!Directory.Exists(minecraftDirectory))
            {
                Directory.CreateDirectory(minecraftDirectory);
            }

            // The download addresses can be pointed elsewhere through settings; unset keeps the
            // addresses above.
            if (parent.settingsManager.GetSetting("VersionManifestUrl") != "")
            {
                minecraftVersionManifestUrl = parent.settingsManager.GetSetting("VersionManifestUrl");
            }
            if (parent.settingsManager.GetSetting("JavaManifestUrl") != "")
            {
                minecraftJavaManifestUrl = parent.settingsManager.GetSetting("JavaManifestUrl");
            }
            if (parent.settingsManager.GetSetting("ResourcesUrl") != "")
            {
                minecraftResourcesUrl = parent.settingsManager.GetSetting("ResourcesUrl");
            }

            // Layout under the root: the version list cache, per-version settings,
            // versions\<id>\..., a shared libraries tree, and assets with indexes (one JSON per
            // asset index id) and objects (files named by hash).
            minecraftVersionManifestCachePath = Path.Combine(minecraftDirectory, "version_manifest_v2.json");
            minecraftVersionSettingsPath = Path.Combine(minecraftDirectory, "version_settings.json");
            minecraftVersionsPath = Path.Combine(minecraftDirectory, "versions");
            minecraftLibrariesPath = Path.Combine(minecraftDirectory, "libraries");
            minecraftAssetsDirectory = Path.Combine(minecraftDirectory, "assets");
            minecraftAssetsIndexesDirectory = Path.Combine(minecraftAssetsDirectory, "indexes");
            minecraftAssetsObjectsDirectory = Path.Combine(minecraftAssetsDirectory, "objects");

            // The machine counts as 64-bit when the x86 Program Files folder exists. If that
            // variable is not defined, ExpandEnvironmentVariables returns the text unchanged, no
            // such folder exists, and the x86 runtimes are chosen.
            String programFilesX86Path = Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
            if (Directory.Exists(programFilesX86Path)) {
                is64bit = true;
            } else {
                is64bit = false;
            }

            minecraftJavaRuntimeRoot = Path.Combine(minecraftDirectory, "java");
            minecraftJavaRuntimeIndexPath = Path.Combine(minecraftJavaRuntimeRoot, "java.json");

            // Example on 64-bit: the gamma runtime's file list is cached at
            // <root>\java\gamma-17-x64.json and its files go under <root>\java\gamma-17-x64. On
            // 32-bit the same names lose the -x64 suffix.
            if (is64bit)
            {
                minecraftJavaRuntimeSystemName = "windows-x64";
                minecraftJavaRuntimeLegacy8IndexPath = minecraftJavaRuntimeRoot + "\\legacy-8-x64.json";
                minecraftJavaRuntimeAlpha16IndexPath = minecraftJavaRuntimeRoot + "\\alpha-16-x64.json";
                minecraftJavaRuntimeBeta17IndexPath = minecraftJavaRuntimeRoot + "\\beta-17-x64.json";
                minecraftJavaRuntimeGamma17IndexPath = minecraftJavaRuntimeRoot + "\\gamma-17-x64.json";
                minecraftJavaRuntimeLegacy8Path = minecraftJavaRuntimeRoot + "\\legacy-8-x64";
                minecraftJavaRuntimeAlpha16Path = minecraftJavaRuntimeRoot + "\\alpha-16-x64";
                minecraftJavaRuntimeBeta17Path = minecraftJavaRuntimeRoot + "\\beta-17-x64";
                minecraftJavaRuntimeGamma17Path = minecraftJavaRuntimeRoot + "\\gamma-17-x64";
            } else
            {
                minecraftJavaRuntimeSystemName = "windows-x86";
                minecraftJavaRuntimeLegacy8IndexPath = minecraftJavaRuntimeRoot + "\\legacy-8.json";
                minecraftJavaRuntimeAlpha16IndexPath = minecraftJavaRuntimeRoot + "\\alpha-16.json";
                minecraftJavaRuntimeBeta17IndexPath = minecraftJavaRuntimeRoot + "\\beta-17.json";
                minecraftJavaRuntimeGamma17IndexPath = minecraftJavaRuntimeRoot + "\\gamma-17.json";
                minecraftJavaRuntimeLegacy8Path = minecraftJavaRuntimeRoot + "\\legacy-8";
                minecraftJavaRuntimeAlpha16Path = minecraftJavaRuntimeRoot + "\\alpha-16";
                minecraftJavaRuntimeBeta17Path = minecraftJavaRuntimeRoot + "\\beta-17";
                minecraftJavaRuntimeGamma17Path = minecraftJavaRuntimeRoot + "\\gamma-17";
            }
        }

        /// <summary>
        /// Completion reaches the owner through FinishedLoading or FailedToLoad. The caller must
        /// wait for a run to finish before calling again, because RunWorkerAsync throws
        /// InvalidOperationException on a busy worker and there is no IsBusy check here.
        /// </summary>
        public void DownloadRequiredFiles()
        {
            parent.Log("DownloadRequiredFiles()");

            backgroundInitialDownloader.RunWorkerAsync();
        }

        /// <summary>
        /// Checks only that the file exists; its contents are not read or validated.
        /// </summary>
        public bool CheckManifestExists(string manifestCachePath)
        {
            if (File.Exists(manifestCachePath))
            {
                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Cache-first form: the network is used only when the cache file is missing.
        /// </summary>
        public Dictionary<string, object> LoadManifest(string manifestUrl, string manifestCachePath)
        {
            return this.LoadManifest(manifestUrl, manifestCachePath, false);
        }

        /// <summary>
        /// Returns the parsed top-level JSON object. It downloads when the cache file is missing or
        /// forceDownload is set; otherwise it reads the cache without regard to age. A downloaded
        /// body is written to the cache before parsing, so a body that fails to parse still
        /// replaces the old cache file.
        /// </summary>
        public Dictionary<string, object> LoadManifest(string manifestUrl, string manifestCachePath, bool forceDownload)
        {
            parent.Log("LoadManifest(\"" + manifestUrl + "\", \"" + manifestCachePath + "\", \"" + forceDownload.ToString() + "\")");
            String resultJSONString = "";

            // Creates the cache folder first (for example assets\indexes or versions\<id>) so that
            // StreamWriter can open the file.
            if (!Directory.Exists(Path.GetDirectoryName(manifestCachePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(manifestCachePath));
            }

            if (!File.Exists(manifestCachePath) || forceDownload)
            {
                resultJSONString = fileDownloader.Download(manifestUrl);
                StreamWriter sw = new StreamWriter(manifestCachePath);
                sw.Write(resultJSONString);
                sw.Close();
            } else
            {
                StreamReader sr = new StreamReader(manifestCachePath);
                resultJSONString = sr.ReadToEnd();
                sr.Close();
            }

            return this.DeserializeJSON(resultJSONString);
        }

        /// <summary>
        /// Never uses the network. A missing file parses as '{}', an empty dictionary, so callers'
        /// ContainsKey checks fail and they report nothing found instead of throwing.
        /// </summary>
        public Dictionary<string, object> LoadCachedManifest(string manifestCachePath)
        {
            String resultJSONString = "";

            if (File.Exists(manifestCachePath)) {
                StreamReader sr = new StreamReader(manifestCachePath);
                resultJSONString = sr.ReadToEnd();
                sr.Close();
            } else
            {
                resultJSONString = "{}";
            }

            return this.DeserializeJSON(resultJSONString);
        }

        /// <summary>
        /// Always refetches the runtime list into java.json, then processes the four runtimes in a
        /// fixed order. DownloadJavaIndexFiles also force-downloads each runtime's file list, while
        /// runtime files already on disk are kept.
        /// </summary>
        public void DownloadJavaRuntimes()
        {
            parent.Log("DownloadJavaRuntimes()");

            Dictionary<string, object> javaManifestDictionary = LoadManifest(this.minecraftJavaManifestUrl, this.minecraftJavaRuntimeIndexPath, true);

            DownloadJavaIndexFiles("java-runtime-alpha", javaManifestDictionary, minecraftJavaRuntimeAlpha16Path, minecraftJavaRuntimeAlpha16IndexPath);
            DownloadJavaIndexFiles("java-runtime-beta", javaManifestDictionary, minecraftJavaRuntimeBeta17Path, minecraftJavaRuntimeBeta17IndexPath);
            DownloadJavaIndexFiles("java-runtime-gamma", javaManifestDictionary, minecraftJavaRuntimeGamma17Path, minecraftJavaRuntimeGamma17IndexPath);
            DownloadJavaIndexFiles("jre-legacy", javaManifestDictionary, minecraftJavaRuntimeLegacy8Path, minecraftJavaRuntimeLegacy8IndexPath);
        }

        /// <summary>
        /// Finds this system's file-list address for one runtime, downloads that list to indexPath,
        /// and downloads each listed file that is not yet on disk into runtimePath. A file is
        /// deleted again if its SHA-1 does not match. Entries lacking a key fall back to empty
        /// strings. When no address is found, the method only logs, so the remaining runtimes still
        /// run.
        /// </summary>
        private void DownloadJavaIndexFiles(string runtimeName, Dictionary<string, object> javaIndexDictionary, string runtimePath, string indexPath)
        {
            parent.Log("DownloadJavaIndexFiles(\"" + runtimeName + "\", \"" + javaIndexDictionary.ToString() + "\", \"" + runtimePath + "\", \"" + indexPath + "\")");
            String javaIndexUrl = this.GetJavaIndexUrl(runtimeName, javaIndexDictionary);

            if (javaIndexUrl != "")
            {
                Dictionary<string, object> indexDictionary = LoadManifest(javaIndexUrl, indexPath, true);
                List<Dictionary<string, string>> parsedJavaFiles = ParseJavaIndex(runtimeName, indexDictionary, runtimePath);

                foreach (Dictionary<string, string> jreFile in parsedJavaFiles)
                {
                    string filePath = "";
                    string fileSha1 = "";
                    string fileSize = "";
                    string fileURL = "";

                    if (jreFile.ContainsKey("path"))
                    {
                        filePath = jreFile["path"];
                    }

                    if (jreFile.ContainsKey("sha1"))
                    {
                        fileSha1 = jreFile["sha1"];
                    }

                    if (jreFile.ContainsKey("size"))
                    {
                        fileSize = jreFile["size"];
                    }

                    if (jreFile.ContainsKey("url"))
                    {
                        fileURL = jreFile["url"];
                    }

                    parent.Log("Downloading JRE: " + fileURL);

                    string folderPath = Path.GetDirectoryName(filePath);

                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }

                    // Presence alone counts as done. A file that the SHA-1 check removed is simply
                    // absent, so it is fetched again on the next run.
                    if (!File.Exists(filePath))
                    {
                        fileDownloader.Download(fileURL, filePath, false);
                        this.RemoveIfSha1Mismatch(filePath, fileSha1);
                    }
                }
            } else
            {
                parent.Log("Failed to get Java index URL");
            }
        }

        /// <summary>
        /// Offline check against the cached lists. It returns true only when java.json exists and
        /// all four runtimes pass VerifyJavaIndexFiles, checked in download order and stopping at
        /// the first failure.
        /// </summary>
        public bool VerifyCachedJavaIndexes()
        {
            parent.Log("VerifyCachedJavaIndexes()");

            if (CheckManifestExists(minecraftJavaRuntimeIndexPath))
            {
                Dictionary<string, object> javaIndexDictionary = LoadCachedManifest(minecraftJavaRuntimeIndexPath);

                if (!VerifyJavaIndexFiles("java-runtime-alpha", javaIndexDictionary, minecraftJavaRuntimeAlpha16Path, minecraftJavaRuntimeAlpha16IndexPath))
                {
                    return false;
                }

                if (!VerifyJavaIndexFiles("java-runtime-beta", javaIndexDictionary, minecraftJavaRuntimeBeta17Path, minecraftJavaRuntimeBeta17IndexPath))
                {
                    return false;
                }

                if (!VerifyJavaIndexFiles("java-runtime-gamma", javaIndexDictionary, minecraftJavaRuntimeGamma17Path, minecraftJavaRuntimeGamma17IndexPath))
                {
                    return false;
                }

                if (!VerifyJavaIndexFiles("jre-legacy", javaIndexDictionary, minecraftJavaRuntimeLegacy8Path, minecraftJavaRuntimeLegacy8IndexPath))
                {
                    return false;
                }

                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads one runtime's cached file list and returns false when java.json has no address for
        /// the runtime or when any listed file is missing on disk. File sizes and hashes are not
        /// compared here.
        /// </summary>
        private bool VerifyJavaIndexFiles(string runtimeName, Dictionary<string, object> javaIndexDictionary, string runtimePath, string indexPath)
        {
            parent.Log("VerifyJavaIndexFiles(\"" + runtimeName + "\", \"" + javaIndexDictionary.ToString() + "\", \"" + runtimePath + "\", \"" + indexPath + "\")");
            string javaIndexUrl = GetJavaIndexUrl(runtimeName, javaIndexDictionary);

            if (javaIndexUrl != "")
            {
                Boolean missingFile = false;
                Dictionary<string, object> indexDictionary = LoadCachedManifest(indexPath);
                List<Dictionary<string, string>> parsedJavaFiles = ParseJavaIndex(runtimeName, indexDictionary, runtimePath);

                foreach (Dictionary<string, string> jreFile in parsedJavaFiles)
                {
                    string filePath;
                    if (jreFile.ContainsKey("path"))
                    {
                        filePath = jreFile["path"];

                        if (!File.Exists(filePath))
                        {
                            missingFile = true;
                        }
                    }
                }

                if (!missingFile)
                {
                    return true;
                } else
                {
                    return false;
                }
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Walks runtimeList[systemName][indexName][0].manifest.url and returns "" as soon as a
        /// level is missing or the array is empty. Example: on 64-bit with 'java-runtime-beta', it
        /// reads the 'windows-x64' object, then its 'java-runtime-beta' array, then the url in the
        /// first element's manifest. Later elements of that array are ignored.
        /// </summary>
        private string GetJavaIndexUrl(string indexName, Dictionary<string, object> runtimeDictionary)
        {
            parent.Log("GetJavaIndexUrl(\"" + indexName + "\", \"" + runtimeDictionary.ToString() + "\")");
            if (runtimeDictionary.ContainsKey(minecraftJavaRuntimeSystemName))
            {
                JObject javaRuntimeSystem = (JObject)runtimeDictionary[minecraftJavaRuntimeSystemName];
                if (javaRuntimeSystem.ContainsKey(indexName))
                {
                    JArray javaRuntimeIndex = (JArray)javaRuntimeSystem[indexName];
                    if (javaRuntimeIndex.Count > 0)
                    {
                        JObject javaRuntimeIndex0 = (JObject)javaRuntimeIndex[0];
                        if (javaRuntimeIndex0.ContainsKey("manifest"))
                        {
                            JObject javaRuntimeIndex0Manifest = (JObject)javaRuntimeIndex0["manifest"];
                            if (javaRuntimeIndex0Manifest.ContainsKey("url"))
                            {
                                String javaManifestUrl = (String)javaRuntimeIndex0Manifest["url"];
                                parent.Log("Discovered JRE Manifest URL: " + javaManifestUrl);
                                return javaManifestUrl;
                            } else
                            {
                                return "";
                            }
                        } else
                        {
                            return "";
                        }
                    } else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Turns a runtime's file list into entries holding path, url, size and sha1. Only items
        /// whose type is 'file' and that carry downloads.raw are kept; other types are passed over
        /// silently, and missing sub-keys are logged and left out. Any cast failure is caught and
        /// logged, and the entries gathered so far are returned.
        /// </summary>
        private List<Dictionary<string, string>> ParseJavaIndex(string indexName, Dictionary<string, object> indexDictionary, string runtimePath)
        {
            parent.Log("ParseJavaIndex(\"" + indexName + "\", \"" + indexDictionary.ToString() + "\", \"" + runtimePath + "\")");
            List<Dictionary<string, string>> resultList = new List<Dictionary<string, string>>();

            try
            {
                if (indexDictionary.ContainsKey("files"))
                {
                    JObject javaManifestFiles = (JObject)indexDictionary["files"];

                    IList<string> javaManifestFilesKeys = javaManifestFiles.Properties().Select(p => p.Name).ToList();

                    foreach (string filePath in javaManifestFilesKeys)
                    {
                        // Example: the key 'bin/javaw.exe' with runtimePath
                        // <root>\java\gamma-17-x64 becomes <root>\java\gamma-17-x64\bin\javaw.exe.
                        string filePathWindows = filePath.Replace("/", "\\");
                        JObject javaFile = (JObject)javaManifestFiles[filePath];

                        if (javaFile.ContainsKey("type"))
                        {
                            string javaFileType = (string)javaFile["type"];

                            if (javaFileType == "file")
                            {
                                string javaLocalPath = (runtimePath + "\\" + filePathWindows);

                                if (javaFile.ContainsKey("downloads"))
                                {
                                    JObject javaFileDownloads = (JObject)javaFile["downloads"];

                                    if (javaFileDownloads.ContainsKey("raw"))
                                    {
                                        JObject javaFileDownloadsRaw = (JObject)javaFileDownloads["raw"];
                                        Dictionary<string, string> javaFileDictionary = new Dictionary<string, string>();
                                        javaFileDictionary.Add("path", javaLocalPath);

                                        if (javaFileDownloadsRaw.ContainsKey("url"))
                                        {
                                            String javaFileURL = (string)javaFileDownloadsRaw["url"];
                                            javaFileDictionary.Add("url", javaFileURL);
                                        }
                                        else
                                        {
                                            parent.Log("javaManifest->files->" + filePath + "->downloads->raw->url does not exist");
                                        }

                                        if (javaFileDownloadsRaw.ContainsKey("size"))
                                        {
                                            String javaFileSize = (string)javaFileDownloadsRaw["size"];
                                            javaFileDictionary.Add("size", javaFileSize);
                                        }
                                        else
                                        {
                                            parent.Log("javaManifest->files->" + filePath + "->downloads->raw->size does not exist");
                                        }

                                        if (javaFileDownloadsRaw.ContainsKey("sha1"))
                                        {
                                            String javaFileSha1 = (string)javaFileDownloadsRaw["sha1"];
                                            javaFileDictionary.Add("sha1", javaFileSha1);
                                        }
                                        else
                                        {
                                            parent.Log("javaManifest->files->" + filePath + "->downloads->raw->sha1 does not exist");
                                        }

                                        resultList.Add(javaFileDictionary);
                                    } else
                                    {
                                        parent.Log("javaManifest->files->" + filePath + "->downloads->raw does not exist");
                                    }
                                } else
                                {
                                    parent.Log("javaManifest->files->" + filePath + "->downloads does not exist");
                                }
                            }
                        } else
                        {
                            parent.Log("javaManifest->files->" + filePath + "->type does not exist");
                        }
                    }

                    parent.Log("Found " + resultList.Count + " file(s) in " + indexName + " JRE manifest");
                }
                else
                {
                    parent.Log("javaManifest->files does not exist");
                }
            } catch (Exception exception)
            {
                parent.Log("Error in FetchJavaRuntime: " + exception.Message);
            }

            return resultList;
        }

        /// <summary>
        /// Cache-first: an existing version_manifest_v2.json is reused without a network call.
        /// </summary>
        public void PopulateVersionDictionary()
        {
            Dictionary<string, object> manifestDictionary = LoadManifest(this.minecraftVersionManifestUrl, this.minecraftVersionManifestCachePath);
            this.ParseVersionManifest(manifestDictionary);
        }

        /// <summary>
        /// With ForceDownload true, the list is refetched and the cache rewritten; the initial
        /// worker always uses this form.
        /// </summary>
        public void PopulateVersionDictionary(bool ForceDownload)
        {
            Dictionary<string, object> manifestDictionary = LoadManifest(this.minecraftVersionManifestUrl, this.minecraftVersionManifestCachePath, ForceDownload);
            this.ParseVersionManifest(manifestDictionary);
        }

        /// <summary>
        /// Rebuilds minecraftVersionDictionary from the 'versions' array. The keys 'latest' and
        /// 'versions' must both be present, or the indexer throws KeyNotFoundException. Clearing
        /// first lets the method run repeatedly, but two entries with the same id in one list make
        /// Add throw. A field missing from an entry is stored as null.
        /// </summary>
        private void ParseVersionManifest(Dictionary<string, object> manifestDictionary)
        {
            JObject versionManifestLatest = (JObject)manifestDictionary["latest"];
            JArray versionManifestVersions = (JArray)manifestDictionary["versions"];

            minecraftVersionDictionary.Clear();

            foreach (var version in versionManifestVersions)
            {
                Dictionary<string, string> versionDictionary = new Dictionary<string, string>();
                string versionName = (string)version["id"];

                versionDictionary.Add("id", (string)version["id"]);
                versionDictionary.Add("type", (string)version["type"]);
                versionDictionary.Add("url", (string)version["url"]);
                versionDictionary.Add("time", (string)version["time"]);
                versionDictionary.Add("releaseTime", (string)version["releaseTime"]);
                versionDictionary.Add("sha1", (string)version["sha1"]);
                versionDictionary.Add("complianceLevel", (string)version["complianceLevel"]);

                minecraftVersionDictionary.Add(versionName, versionDictionary);
            }
        }

        /// <summary>
        /// Runs on a pool thread. An exception here ends the run and arrives as e.Error in the
        /// completion handler. Only progress values 0 and 50 are reported; completion is signalled
        /// through FinishedLoading rather than a 100 report.
        /// </summary>
        public void backgroundInitialDownloader_DoWork(object sender, DoWorkEventArgs e)
        {
            backgroundInitialDownloader.ReportProgress(0, "Downloading version list...");
            this.PopulateVersionDictionary(true);
            backgroundInitialDownloader.ReportProgress(50, "Downloading Java runtimes...");
            this.DownloadJavaRuntimes();
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started the worker when that thread has
        /// a synchronization context, so the owner can update its display here. UserState carries
        /// the status text.
        /// </summary>
        public void backgroundInitialDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            parent.Log((string)e.UserState);
            parent.UpdateLoadingProgress(e.ProgressPercentage, (string)e.UserState);
        }

        /// <summary>
        /// A failure in either step, such as a network error or a malformed list, reaches
        /// FailedToLoad with the exception's message.
        /// </summary>
        public void backgroundInitialDownloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                parent.FailedToLoad(e.Error.Message);
            }
            else
            {
                parent.FinishedLoading();
            }
        }

        /// <summary>
        /// Pending version ids shared between DownloadVersions and the worker thread. Additions and
        /// removals take the list's lock. DownloadVersionFiles removes an id only after that
        /// version has been processed.
        /// </summary>
        private List<String> downloadVersionCodes;
        public void DownloadVersions(List<String> versionCodes) {
            parent.Log("DownloadVersions(\"" + versionCodes.ToString() + "\")");

            // Codes are appended to a queue that the background worker drains. If the worker is
            // already running, the new codes are picked up by its loop, or by the run that its
            // completion starts. The same code can be queued more than once and is then fetched
            // again.
            lock (downloadVersionCodes)
            {
                downloadVersionCodes.AddRange(versionCodes);
            }

            // RunWorkerAsync throws on a busy worker, so the worker is started only when it is
            // idle.
            if (!backgroundVersionDownloader.IsBusy)
            {
                backgroundVersionDownloader.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Creates versions\&lt;id&gt;, loads the version's JSON (cache-first, so an existing
        /// &lt;id&gt;.json is reused), processes it and returns the launch details. The id must
        /// already be in minecraftVersionDictionary, or the lookup throws KeyNotFoundException.
        /// Removing the id from the queue is what lets the worker loop move on. Launching also runs
        /// through here, so it removes one pending copy of that id.
        /// </summary>
        private Dictionary<String, String> DownloadVersionFiles(string versionCode) {
            parent.Log("DownloadVersionFiles(\"" + versionCode + "\")");

            string versionPath = Path.Combine(minecraftVersionsPath, versionCode);
            if (!Directory.Exists(versionPath))
            {
                Directory.CreateDirectory(versionPath);
            }

            string versionIndexPath = Path.Combine(versionPath, (versionCode + ".json"));
            string versionManifestUrl = minecraftVersionDictionary[versionCode]["url"];
            Dictionary<string, object> versionDataDictionary = LoadManifest(versionManifestUrl, versionIndexPath);

            Dictionary<String, String> versionInfo = ParseVersionDownloadManifest(versionCode, versionDataDictionary);
            lock (downloadVersionCodes)
            {
                downloadVersionCodes.Remove(versionCode);
            }

            return versionInfo;
        }

        /// <summary>
        /// Downloads everything one version needs and records launch details in versionInfo:
        /// jvmArguments, gameArguments, usesAssetsRoot, versionType, assetIndex, javaComponent,
        /// javaVersion, classPath and mainClass. Each is added only when its source exists, except
        /// usesAssetsRoot, which is always set. usesAssetsRoot is decided before assets are fetched
        /// because DownloadResources uses it.
        /// </summary>
        private Dictionary<String,String> ParseVersionDownloadManifest(string versionCode, Dictionary<string, object> versionDataDictionary)
        {
            string versionPath = Path.Combine(minecraftVersionsPath, versionCode);
            string versionNativesPath = Path.Combine(versionPath, "bin");
            string versionResourcesPath = Path.Combine(versionPath, "resources");
            Boolean usesAssetsRoot = false;

            Dictionary<string, string> versionInfo = new Dictionary<string, string>();

            string gameArgumentsString = "";
            Dictionary<string, string> versionArgumentsDictionary = this.ParseVersionArguments(versionDataDictionary);

            if (versionArgumentsDictionary.ContainsKey("jvmArguments"))
            {
                versionInfo.Add("jvmArguments", versionArgumentsDictionary["jvmArguments"]);
            }

            if (versionArgumentsDictionary.ContainsKey("gameArguments"))
            {
                versionInfo.Add("gameArguments", versionArgumentsDictionary["gameArguments"]);
                gameArgumentsString = versionArgumentsDictionary["gameArguments"];
            }

            // This is a substring test. If the game argument string mentions assetIndex anywhere
            // (for example '--assetIndex ${assets_index_name}'), the game is given the hashed
            // assets root. Otherwise, DownloadResources also copies each asset into
            // versions\<id>\resources under its readable name.
            if (gameArgumentsString.Contains("assetIndex"))
            {
                usesAssetsRoot = true;
                versionInfo.Add("usesAssetsRoot", "true");
                parent.Log("Found --assetIndex argument, game will load resources using the assetIndex");
            } else
            {
                usesAssetsRoot = false;
                versionInfo.Add("usesAssetsRoot", "false");
                parent.Log("Missing --assetIndex argument, version must be old so creating classic 'resources' directory");
            }

            if (versionDataDictionary.ContainsKey("type"))
            {
                string versionType = (string)versionDataDictionary["type"];
                versionInfo.Add("versionType", versionType);
            }

            // The asset index JSON is cached as assets\indexes\<id>.json, which is shared by every
            // version with that index id, and it is not refetched while that file exists.
            if (versionDataDictionary.ContainsKey("assetIndex"))
            {
                JObject versionAssets = (JObject)versionDataDictionary["assetIndex"];
                if (versionAssets.ContainsKey("url"))
                {
                    String assetsIndexName = (String)versionAssets["id"];
                    versionInfo.Add("assetIndex", assetsIndexName);

                    String assetsUrl = (String)versionAssets["url"];
                    Dictionary<string, object> assetsDataDictionary = LoadManifest(assetsUrl, Path.Combine(this.minecraftAssetsIndexesDirectory, (assetsIndexName + ".json")));

                    DownloadResources(assetsDataDictionary, versionResourcesPath, usesAssetsRoot);
                }
                else
                {
                    parent.Log("Unable to find assetIndex->url");
                }
            }

            // client.jar and server.jar are written directly into versions\<id>. A hash mismatch
            // deletes the jar, so IsVersionDownloaded then reports the version as not downloaded.
            if (versionDataDictionary.ContainsKey("downloads"))
            {
                JObject versionDownloads = (JObject)versionDataDictionary["downloads"];
                if (versionDownloads.ContainsKey("client"))
                {
                    JObject versionDownloadsClient = (JObject)versionDownloads["client"];
                    if (versionDownloadsClient.ContainsKey("url"))
                    {
                        string versionClientUrl = (string)versionDownloadsClient["url"];
                        string versionClientSha1 = versionDownloadsClient.ContainsKey("sha1") ? (string)versionDownloadsClient["sha1"] : "";
                        fileDownloader.Download(versionClientUrl, Path.Combine(versionPath, "client.jar"), false);
                        this.RemoveIfSha1Mismatch(Path.Combine(versionPath, "client.jar"), versionClientSha1);
                    }
                }

                if (versionDownloads.ContainsKey("server"))
                {
                    JObject versionDownloadsServer = (JObject)versionDownloads["server"];
                    if (versionDownloadsServer.ContainsKey("url"))
                    {
                        string versionServerUrl = (string)versionDownloadsServer["url"];
                        string versionServerSha1 = versionDownloadsServer.ContainsKey("sha1") ? (string)versionDownloadsServer["sha1"] : "";
                        fileDownloader.Download(versionServerUrl, Path.Combine(versionPath, "server.jar"), false);
                        this.RemoveIfSha1Mismatch(Path.Combine(versionPath, "server.jar"), versionServerSha1);
                    }
                }
            }

            // majorVersion is read as text. For example, component 'java-runtime-gamma' with 17
            // stores '17', and LaunchGame joins the two values to choose a runtime folder.
            if (versionDataDictionary.ContainsKey("javaVersion"))
            {
                JObject javaVersion = (JObject)versionDataDictionary["javaVersion"];
                if (javaVersion.ContainsKey("component") && javaVersion.ContainsKey("majorVersion"))
                {
                    string javaComponent = (string)javaVersion["component"];
                    string javaVersionNumber = (string)javaVersion["majorVersion"];

                    versionInfo.Add("javaComponent", javaComponent);
                    versionInfo.Add("javaVersion", javaVersionNumber);
                }
            }

            // Produces the semicolon-joined classpath; native libraries are unpacked into
            // versions\<id>\bin along the way.
            if (versionDataDictionary.ContainsKey("libraries"))
            {
                JArray versionDataDictionaryLibraries = (JArray)versionDataDictionary["libraries"];
                String versionClassPath = DownloadLibraries(versionCode, versionDataDictionaryLibraries, versionNativesPath);
                versionInfo.Add("classPath", versionClassPath);
            }

            if (versionDataDictionary.ContainsKey("mainClass"))
            {
                string versionMainClass = (string)versionDataDictionary["mainClass"];
                versionInfo.Add("mainClass", versionMainClass);
            }

            return versionInfo;
        }

        /// <summary>
        /// Produces gameArguments and, for the newer format, jvmArguments, each as one space-joined
        /// string with its ${...} placeholders left in place. When the older 'minecraftArguments'
        /// string is present, it is taken whole and wins, and no jvmArguments key is produced. Any
        /// exception returns an empty map, which makes usesAssetsRoot false and leaves both
        /// argument strings empty in LaunchGame.
        /// </summary>
        private Dictionary<string, string> ParseVersionArguments(Dictionary<string, object> versionDataDictionary) {
            try
            {
                Dictionary<string, string> resultDictionary = new Dictionary<string, string>();

                parent.Log("ParseVersionArguments()");

                if (versionDataDictionary.ContainsKey("minecraftArguments"))
                {
                    string minecraftArgumentsString = (string)versionDataDictionary["minecraftArguments"];
                    parent.Log("Found 'minecraftArguments' key");
                    resultDictionary.Add("gameArguments", minecraftArgumentsString);
                }
                else
                {
                    if (versionDataDictionary.ContainsKey("arguments"))
                    {
                        JObject versionArguments = (JObject)versionDataDictionary["arguments"];
                        parent.Log("Found 'arguments' dictionary");
                        string jvmArgumentsString = "";
                        string gameArgumentsString = "";

                        // Example: the jvm array ['-Xss1M', {rules}, '-cp', '${classpath}'] joins
                        // to '-Xss1M -cp ${classpath}'; the object contributes nothing. Entries
                        // that are neither strings nor objects are only logged.
                        if (versionArguments.ContainsKey("jvm"))
                        {
                            JArray jvmArgumentsArray = (JArray)versionArguments["jvm"];
                            for (int i = 0; i < jvmArgumentsArray.Count; i++)
                            {
                                JToken jvmArgument = jvmArgumentsArray[i];
                                if (jvmArgument.Type == JTokenType.Object)
                                {
                                    // Rule-based arguments are skipped
                                }
                                else if (jvmArgument.Type == JTokenType.String)
                                {
                                    if (jvmArgumentsString != "")
                                    {
                                        jvmArgumentsString = (jvmArgumentsString + " " + (string)jvmArgument);
                                    }
                                    else
                                    {
                                        jvmArgumentsString = (string)jvmArgument;
                                    }
                                } else
                                {
                                    parent.Log("Unsure how to parse Java argument " + i);
                                }
                            }
                        }
                        else
                        {
                            parent.Log("arguments->jvm does not exist");
                        }

                        if (versionArguments.ContainsKey("game"))
                        {
                            JArray gameArgumentsArray = (JArray)versionArguments["game"];
                            for (int i = 0; i < gameArgumentsArray.Count; i++)
                            {
                                JToken gameArgument = gameArgumentsArray[i];
                                if (gameArgument.Type == JTokenType.Object)
                                {
                                    // Rule-based arguments are skipped
                                }
                                else if (gameArgument.Type == JTokenType.String)
                                {
                                    if (gameArgumentsString.Length > 0)
                                    {
                                        gameArgumentsString = (gameArgumentsString + " " + (string)gameArgument);
                                    }
                                    else
                                    {
                                        gameArgumentsString = (string)gameArgument;
                                    }
                                }
                                else
                                {
                                    parent.Log("Unsure how to parse Game argument " + i);
                                }
                            }
                        } else
                        {
                            parent.Log("arguments->game does not exist");
                        }

                        parent.Log("Java arguments string: " + jvmArgumentsString);
                        parent.Log("Game arguments string: " + gameArgumentsString);

                        // Both keys are added even when empty, so an 'arguments' object without
                        // 'game' still sets gameArguments to "".
                        resultDictionary.Add("jvmArguments", jvmArgumentsString);
                        resultDictionary.Add("gameArguments", gameArgumentsString);
                    } else
                    {
                        parent.Log("arguments does not exist");
                    }
                }

                return resultDictionary;
            } catch (Exception exception)
            {
                parent.Log("Error parsing arguments: " + exception.Message);
                return new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// For each entry in the index's 'objects' map, stores the file once under assets\objects
        /// by hash. For versions that do not use the assets root, it also copies the file into the
        /// version's resources folder under its logical name. Objects already on disk are not
        /// downloaded again, and existing copies are never overwritten.
        /// </summary>
        private void DownloadResources(Dictionary<string, object> assetIndexDictionary, string versionResourcesPath, bool usesAssetsRoot)
        {
            if (assetIndexDictionary.ContainsKey("objects"))
            {
                JObject assets = (JObject)assetIndexDictionary["objects"];

                // Keys are copied into a list so the loop can walk them by index.
                IList<string> assetKeys = assets.Properties().Select(p => p.Name).ToList();

                for (int i = 0; i < assetKeys.Count; i++)
                {
                    string key = assetKeys[i];
                    if (assets.ContainsKey(key))
                    {
                        JObject values = (JObject)assets[key];
                        int assetSize = 0;
                        string assetHash = "";

                        if (values.ContainsKey("size"))
                        {
                            assetSize = (int)values["size"];
                        }
                        else
                        {
                            parent.Log("assetIndex->objects->" + key + "->size does not exist");
                        }

                        if (values.ContainsKey("hash"))
                        {
                            assetHash = (string)values["hash"];
                        }
                        else
                        {
                            parent.Log("assetIndex->objects->" + key + "->hash does not exist");
                        }

                        // Example: hash 3f2a9c… is fetched from <resources base>3f/3f2a9c… and
                        // stored at assets\objects\3f\3f2a9c…. A hash of two characters or fewer,
                        // including a missing hash read as "", skips the entry entirely.
                        if (assetHash.Length > 2)
                        {
                            string assetHashFirst2Chars = assetHash.Substring(0, 2);
                            string assetUrl = this.minecraftResourcesUrl + assetHashFirst2Chars + "/" + assetHash;
                            string localObjectPath = this.minecraftAssetsObjectsDirectory + "\\" + assetHashFirst2Chars + "\\" + assetHash;
                            string assetObjectFolder = Path.GetDirectoryName(localObjectPath);

                            if (!Directory.Exists(assetObjectFolder))
                            {
                                Directory.CreateDirectory(assetObjectFolder);
                            }

                            if (!File.Exists(localObjectPath))
                            {
                                parent.Log("Downloading " + assetHash + " to assets\\objects\\" + assetHashFirst2Chars + "\\" + assetHash);
                                fileDownloader.Download(assetUrl, localObjectPath, false);
                                // The object's file name is its SHA-1, so the same hash serves as
                                // the integrity check.
                                this.RemoveIfSha1Mismatch(localObjectPath, assetHash);
                            }

                            // Legacy copy: the key 'sound/step/grass1.ogg' lands at
                            // versions\<id>\resources\sound\step\grass1.ogg. File.Copy runs with
                            // overwrite false, and only when the target is absent.
                            if (!usesAssetsRoot)
                            {
                                string gameAssetPath = versionResourcesPath + "\\" + key.Replace("/", "\\");
                                string gameAssetFolder = Path.GetDirectoryName(gameAssetPath);

                                if (!Directory.Exists(gameAssetFolder))
                                {
                                    Directory.CreateDirectory(gameAssetFolder);
                                }

                                if (!File.Exists(gameAssetPath))
                                {
                                    if (File.Exists(localObjectPath))
                                    {
                                        parent.Log("Copying " + assetHash + " to " + key.Replace("/", "\\"));
                                        File.Copy(localObjectPath, gameAssetPath, false);
                                    }
                                    else
                                    {
                                        parent.Log("ERROR HAVE TO DOWNLOAD " + assetHash + " to " + key.Replace("/", "\\"));
                                        fileDownloader.Download(assetUrl, localObjectPath, false);
                                        this.RemoveIfSha1Mismatch(localObjectPath, assetHash);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        parent.Log("assetIndex->objects->" + key + " does not exist");
                    }
                }

                parent.Log("Done fetching assets");
            } else
            {
                parent.Log("assetIndex->objects does not exist");
            }
        }

        /// <summary>
        /// Walks the version's libraries and filters them by OS rules. Each allowed artifact is
        /// downloaded into the shared libraries tree, Windows natives are unpacked into
        /// nativesPath, and the artifact paths are returned joined with ';' in array order.
        /// Classifier natives are stored in nativesPath by file name only and are not put on the
        /// classpath. Any exception, including a non-object array entry, returns "", and LaunchGame
        /// then uses client.jar alone.
        /// </summary>
        private String DownloadLibraries(String versionCode, JArray librariesArray, String nativesPath)
        {
            try
            {
                String resultLibraries = "";

                int i = 0;
                foreach (JObject library in librariesArray)
                {
                    string name = "";
                    if (library.ContainsKey("name"))
                    {
                        name = (string)library["name"];
                    }
                    else
                    {
                        parent.Log("libraries->" + i + "->name does not exist");
                    }

                    // Rules can only revoke. addAllowed starts true and is cleared by an allow
                    // rule naming another OS or by a disallow rule naming windows; nothing sets it
                    // back to true. Example: [allow, disallow os osx] keeps the library, [allow os
                    // osx] drops it, and an allow rule without an OS changes nothing.
                    Boolean addAllowed = true;
                    if (library.ContainsKey("rules")) {
                        JArray libraryRules = (JArray)library["rules"];
                        foreach (JObject libraryRule in libraryRules)
                        {
                            string libraryRuleAction = "";
                            if (libraryRule.ContainsKey("action"))
                            {
                                libraryRuleAction = (string)libraryRule["action"];
                            }

                            string libraryRuleOS = "";
                            if (libraryRule.ContainsKey("os"))
                            {
                                JObject libraryRuleOperatingSystem = (JObject)libraryRule["os"];
                                if (libraryRuleOperatingSystem.ContainsKey("name"))
                                {
                                    libraryRuleOS = (string)libraryRuleOperatingSystem["name"];
                                }
                            }

                            if (libraryRuleAction == "allow") {
                                if (libraryRuleOS != "" && libraryRuleOS != "windows") {
                                    addAllowed = false;
                                }
                            } else if (libraryRuleAction == "disallow")
                            {
                                if (libraryRuleOS == "windows")
                                {
                                    addAllowed = false;
                                }
                            }
                        }
                    }

                    if (addAllowed)
                    {
                        if (library.ContainsKey("downloads"))
                        {
                            JObject libraryDownloads = (JObject)library["downloads"];

                            if (libraryDownloads.ContainsKey("artifact"))
                            {
                                JObject libraryArtifact = (JObject)libraryDownloads["artifact"];

                                string artifactPath = "";
                                if (libraryArtifact.ContainsKey("path"))
                                {
                                    artifactPath = (string)libraryArtifact["path"];
                                }
                                else
                                {
                                    parent.Log("libraries->" + i + "->downloads->artifact->path does not exist");
                                }

                                string artifactUrl = "";
                                if (libraryArtifact.ContainsKey("url"))
                                {
                                    artifactUrl = (string)libraryArtifact["url"];
                                }
                                else
                                {
                                    parent.Log("libraries->" + i + "->downloads->artifact->url does not exist");
                                }

                                string artifactSha1 = "";
                                if (libraryArtifact.ContainsKey("sha1"))
                                {
                                    artifactSha1 = (string)libraryArtifact["sha1"];
                                }

                                if (artifactPath != "" && artifactUrl != "")
                                {
                                    if (!Directory.Exists(this.minecraftLibrariesPath))
                                    {
                                        Directory.CreateDirectory(this.minecraftLibrariesPath);
                                    }

                                    string artifactPathWindows = artifactPath.Replace("/", "\\");
                                    string localLibraryPath = (this.minecraftLibrariesPath + "\\" + artifactPathWindows);
                                    string libraryFolder = Path.GetDirectoryName(localLibraryPath);

                                    if (!Directory.Exists(libraryFolder))
                                    {
                                        Directory.CreateDirectory(libraryFolder);
                                    }

                                    if (!File.Exists(localLibraryPath))
                                    {
                                        parent.Log("Downloading library " + artifactUrl + " to " + artifactPathWindows);
                                        fileDownloader.Download(artifactUrl, localLibraryPath, false);
                                        this.RemoveIfSha1Mismatch(localLibraryPath, artifactSha1);
                                    }

                                    // Libraries whose name contains natives-windows stay on the
                                    // classpath and are also unpacked into nativesPath. Extraction
                                    // runs on every call, even when the jar was already present.
                                    if (name.Contains("natives-windows"))
                                    {
                                        this.PerformZipFunction("x \"" + localLibraryPath + "\" -y", nativesPath);
                                    }

                                    // A path already contained in the string is not appended
                                    // again, so a repeated artifact appears once. Example: a.jar
                                    // then b.jar gives '<libs>\a.jar;<libs>\b.jar'.
                                    if (!resultLibraries.Contains(localLibraryPath))
                                    {
                                        if (resultLibraries == "") {
                                            resultLibraries = localLibraryPath;
                                        } else
                                        {
                                            resultLibraries = (resultLibraries + ";" + localLibraryPath);
                                        }
                                    }
                                }
                            } else
                            {
                                // This is probably a natives library, shouldn't have artifact here
                            }

                            if (libraryDownloads.ContainsKey("classifiers"))
                            {
                                JObject libraryClassifiers = (JObject)libraryDownloads["classifiers"];
                                if (libraryClassifiers.ContainsKey("natives-windows"))
                                {
                                    JObject libraryClassifierWindowsNatives = (JObject)libraryClassifiers["natives-windows"];

                                    string nativePath = "";
                                    if (libraryClassifierWindowsNatives.ContainsKey("path"))
                                    {
                                        nativePath = (string)libraryClassifierWindowsNatives["path"];
                                    }
                                    else
                                    {
                                        parent.Log("libraries->" + i + "->downloads->classifiers->natives-windows->path does not exist");
                                    }

                                    string nativeUrl = "";
                                    if (libraryClassifierWindowsNatives.ContainsKey("url"))
                                    {
                                        nativeUrl = (string)libraryClassifierWindowsNatives["url"];
                                    }
                                    else
                                    {
                                        parent.Log("libraries->" + i + "->downloads->classifiers->natives-windows->url does not exist");
                                    }

                                    string nativeSha1 = "";
                                    if (libraryClassifierWindowsNatives.ContainsKey("sha1"))
                                    {
                                        nativeSha1 = (string)libraryClassifierWindowsNatives["sha1"];
                                    }

                                    if (nativePath != "" && nativeUrl != "")
                                    {
                                        if (!Directory.Exists(nativesPath)) {
                                            Directory.CreateDirectory(nativesPath);
                                        }

                                        string nativePathWindows = nativePath.Replace("/", "\\");
                                        string nativeFileName = Path.GetFileName(nativePathWindows);
                                        string localNativePath = (nativesPath + "\\" + nativeFileName);

                                        if (!File.Exists(localNativePath))
                                        {
                                            parent.Log("Downloading natives " + nativeUrl + " to " + nativePathWindows);
                                            fileDownloader.Download(nativeUrl, localNativePath, false);
                                            this.RemoveIfSha1Mismatch(localNativePath, nativeSha1);
                                        }

                                        if (File.Exists(localNativePath))
                                        {
                                            this.PerformZipFunction("x \"" + localNativePath + "\" -y", nativesPath);
                                        }
                                    }
                                }
                                else
                                {
                                    // Probably don't have natives here
                                }
                            }
                            else
                            {
                                // Probably won't hit this, libraries usually have either artifact or classifiers
                            }
                        }
                        else
                        {
                            parent.Log("libraries->" + i + "->downloads does not exist");
                        }
                    } else
                    {
                        parent.Log("libraries->" + i + "->rules has disallow");
                    }
                    // i only numbers log messages, and it advances for every entry, whether
                    // allowed or not.
                    i++;
                }

                parent.Log("Done fetching libraries");
                parent.Log(versionCode + " classpath: " + resultLibraries);

                return resultLibraries;
            } catch (Exception exception)
            {
                parent.Log("Error in libraries code: " + exception.Message);
                return "";
            }
        }

        /// <summary>
        /// Always takes the head of the queue; the id leaves the list inside DownloadVersionFiles.
        /// If that call throws, the id stays queued and the exception ends the run.
        /// </summary>
        private void backgroundVersionDownloader_DoWork(object sender, DoWorkEventArgs e)
        {
            while (downloadVersionCodes.Count > 0) {
                string versionCode = downloadVersionCodes[0];
                this.DownloadVersionFiles(versionCode);
            }
        }

        private void backgroundVersionDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Restarts the worker for ids that arrived after its loop ended, but not after an error,
        /// since the failed id would still be at the head of the queue. FinishedDownloading is
        /// called after every run, including one that starts a restart.
        /// </summary>
        private void backgroundVersionDownloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && downloadVersionCodes.Count > 0)
            {
                backgroundVersionDownloader.RunWorkerAsync();
            }
            parent.FinishedDownloading();
        }

        /// <summary>
        /// Ignored while a launch is in progress, so a second request cannot replace
        /// selectedVersionCode during a launch. Each launch attempt, whether it succeeds or not,
        /// ends in FinishedLaunching.
        /// </summary>
        public void LaunchVersion(string versionCode)
        {
            if (!backgroundVersionLauncher.IsBusy)
            {
                this.selectedVersionCode = versionCode;
                backgroundVersionLauncher.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Read by the launcher worker, which does nothing when the value is empty. LaunchVersion
        /// sets it only while the worker is idle.
        /// </summary>
        public string selectedVersionCode = "";
        private void backgroundVersionLauncher_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.selectedVersionCode != "")
            {
                this.LaunchGame(this.selectedVersionCode);
            }
        }

        /// <summary>
        /// Makes sure the version's files are present, then builds one command line from the
        /// version's JVM arguments plus required extras, fixed memory and collector flags, the main
        /// class and the game arguments. Every ${key} is replaced from the gameArguments map. It
        /// starts the chosen runtime's javaw.exe and does not wait for it. The download step sits
        /// outside the try, so its exceptions end the worker instead of being logged here.
        /// </summary>
        private void LaunchGame(string selectedVersionCode) {
            Dictionary<String, String> versionInfo = this.DownloadVersionFiles(selectedVersionCode);

            String versionAssetIndex = "";
            if (versionInfo.ContainsKey("assetIndex"))
            {
                versionAssetIndex = versionInfo["assetIndex"];
            }

            String versionTypeString = "";
            if (versionInfo.ContainsKey("versionType"))
            {
                versionTypeString = versionInfo["versionType"];
            }

            String jvmArgumentsString = "";
            if (versionInfo.ContainsKey("jvmArguments"))
            {
                jvmArgumentsString = versionInfo["jvmArguments"];
            }

            String gameArgumentsString = "";
            if (versionInfo.ContainsKey("gameArguments"))
            {
                gameArgumentsString = versionInfo["gameArguments"];
            }

            String usesAssetsRootString = "";
            if (versionInfo.ContainsKey("usesAssetsRoot"))
            {
                usesAssetsRootString = versionInfo["usesAssetsRoot"];
            }

            String javaComponentString = "";
            if (versionInfo.ContainsKey("javaComponent"))
            {
                javaComponentString = versionInfo["javaComponent"];
            }

            String javaVersionString = "";
            if (versionInfo.ContainsKey("javaVersion"))
            {
                javaVersionString = versionInfo["javaVersion"];
            }

            String classPathString = "";
            if (versionInfo.ContainsKey("classPath"))
            {
                classPathString = versionInfo["classPath"];
            }

            String versionMainClassString = "";
            if (versionInfo.ContainsKey("mainClass"))
            {
                versionMainClassString = versionInfo["mainClass"];
            }
            

            // Values substituted into both argument strings by the loop below; the keys match the
            // ${...} names used in version JSON.
            Dictionary<String, String> gameArguments = new Dictionary<String, String>();
            gameArguments.Add("version_name", selectedVersionCode);
            gameArguments.Add("version_type", versionTypeString);
            gameArguments.Add("auth_player_name", parent.settingsManager.GetSetting("Username"));

            string versionPath = Path.Combine(minecraftVersionsPath, selectedVersionCode);
            string versionResourcesPath = Path.Combine(versionPath, "resources");
            string versionNativesPath = Path.Combine(versionPath, "bin");

            gameArguments.Add("game_directory", versionPath);
            gameArguments.Add("assets_root", this.minecraftAssetsDirectory);
            gameArguments.Add("game_assets", versionResourcesPath);
            gameArguments.Add("assets_index_name", versionAssetIndex);

            gameArguments.Add("auth_uuid", "YOUR_AUTH_UUID");
            gameArguments.Add("auth_access_token", "YOUR_ACCESS_TOKEN");
            // Built from the auth_access_token entry, so that entry has to be added first.
            gameArguments.Add("auth_session", "token:" + gameArguments["auth_access_token"]);
            gameArguments.Add("clientid", "YOUR_CLIENT_ID");
            gameArguments.Add("auth_xuid", "");

            gameArguments.Add("user_type", "mojang");
            gameArguments.Add("natives_directory", versionNativesPath);
            gameArguments.Add("launcher_name", "MinecraftLauncher");
            gameArguments.Add("launcher_version", parent.programVersion);

            gameArguments.Add("classpath", classPathString);
            gameArguments.Add("user_properties", "{}");


            try {
                // Each required JVM flag is appended only when the version's own JVM string lacks
                // it. Older formats yield an empty JVM string, so all five flags are added in this
                // order, ending with '-cp ${classpath}'. The replacement loop fills their
                // placeholders later.
                if (!jvmArgumentsString.Contains("-XX:HeapDumpPath"))
                {
                    string argument = "-XX:HeapDumpPath=MojangTricksIntelDriversForPerformance_javaw.exe_minecraft.exe.heapdump";
                    if (jvmArgumentsString.Length > 0)
                    {
                        jvmArgumentsString = jvmArgumentsString + " " + argument;
                    } else
                    {
                        jvmArgumentsString = argument;
                    }
                }

                if (!jvmArgumentsString.Contains("-Djava.library.path"))
                {
                    string argument = "-Djava.library.path=${natives_directory}";
                    if (jvmArgumentsString.Length > 0)
                    {
                        jvmArgumentsString = jvmArgumentsString + " " + argument;
                    }
                    else
                    {
                        jvmArgumentsString = argument;
                    }
                }

                if (!jvmArgumentsString.Contains("-Dminecraft.launcher.brand"))
                {
                    string argument = "-Dminecraft.launcher.brand=${launcher_name}";
                    if (jvmArgumentsString.Length > 0)
                    {
                        jvmArgumentsString = jvmArgumentsString + " " + argument;
                    }
                    else
                    {
                        jvmArgumentsString = argument;
                    }
                }

                if (!jvmArgumentsString.Contains("-Dminecraft.launcher.version"))
                {
                    string argument = "-Dminecraft.launcher.version=${launcher_version}";
                    if (jvmArgumentsString.Length > 0)
                    {
                        jvmArgumentsString = jvmArgumentsString + " " + argument;
                    }
                    else
                    {
                        jvmArgumentsString = argument;
                    }
                }

                // The search is for '-cp ' with its trailing space.
                if (!jvmArgumentsString.Contains("-cp "))
                {
                    string argument = "-cp ${classpath}";
                    if (jvmArgumentsString.Length > 0)
                    {
                        jvmArgumentsString = jvmArgumentsString + " " + argument;
                    }
                    else
                    {
                        jvmArgumentsString = argument;
                    }
                }
                

                // Garbage collector optimized for a 2GB heap
                string jvmMemoryAndCollector = "-Xmx2G -XX:+UnlockExperimentalVMOptions -XX:+UseG1GC -XX:G1NewSizePercent=20 -XX:G1ReservePercent=20 -XX:MaxGCPauseMillis=50 -XX:G1HeapRegionSize=32M";

                // client.jar goes last on the classpath, after the libraries. This must happen
                // before the replacement loop, which reads the map's classpath value. Example:
                // '<libs>\a.jar' becomes '<libs>\a.jar;<versions>\<id>\client.jar', and an empty
                // value becomes just the jar.
                if (gameArguments["classpath"] == "")
                {
                    gameArguments["classpath"] = Path.Combine(versionPath, "client.jar");
                } else
                {
                    gameArguments["classpath"] = gameArguments["classpath"] + ";" + Path.Combine(versionPath, "client.jar");
                }

                // Used to determine Java runtime to use
                String javaString = javaComponentString + " " + javaVersionString;
                parent.Log("Java version: " + javaString);
                String javaFilePath = "";

                // Example: component 'java-runtime-gamma' with version '17' gives
                // 'java-runtime-gamma 17', which selects gamma-17(-x64)\bin\javaw.exe. Any other
                // pair, including ' ' when the version JSON lacks javaVersion, leaves the path
                // empty; Process.Start then throws, and the catch below logs it.
                if (javaString == "jre-legacy 8")
                {
                    javaFilePath = (minecraftJavaRuntimeLegacy8Path + "\\bin\\javaw.exe");
                }else if (javaString == "java-runtime-alpha 16")
                {
                    javaFilePath = (minecraftJavaRuntimeAlpha16Path + "\\bin\\javaw.exe");
                } else if (javaString == "java-runtime-beta 17")
                {
                    javaFilePath = (minecraftJavaRuntimeBeta17Path + "\\bin\\javaw.exe");
                } else if (javaString == "java-runtime-gamma 17")
                {
                    javaFilePath = (minecraftJavaRuntimeGamma17Path + "\\bin\\javaw.exe");
                } else
                {
                    parent.Log("ERROR: Unsupported Java version");
                }

                // A value containing a space is wrapped in double quotes so it stays one argument.
                // Example: game_directory 'C:\Games Dir\versions\1.8.9' turns '--gameDir
                // ${game_directory}' into '--gameDir "C:\Games Dir\versions\1.8.9"'. Placeholders
                // with no matching key remain as literal text.
                foreach (string key in gameArguments.Keys)
                {
                    if (gameArguments[key].Contains(" "))
                    {
                        jvmArgumentsString = jvmArgumentsString.Replace(("${" + key + "}"), ("\"" + gameArguments[key] + "\""));
                        gameArgumentsString = gameArgumentsString.Replace(("${" + key + "}"), ("\"" + gameArguments[key] + "\""));
                    } else
                    {
                        jvmArgumentsString = jvmArgumentsString.Replace(("${" + key + "}"), gameArguments[key]);
                        gameArgumentsString = gameArgumentsString.Replace(("${" + key + "}"), gameArguments[key]);
                    }
                }

                // JVM options, then memory and collector flags, then the main class, then game
                // arguments. Everything before the main class goes to the JVM, and everything
                // after it goes to the game.
                String launchString = jvmArgumentsString + " " + jvmMemoryAndCollector + " " + versionMainClassString + " " + gameArgumentsString;

                parent.Log("assets_root: " + gameArguments["assets_root"]);
                // The access token value is masked in the logged command line.
                parent.Log("Launch String: \"" + javaFilePath + "\" " + launchString.Replace(gameArguments["auth_access_token"], "********"));

                Process gameProcess = new Process();
                ProcessStartInfo gameStartInfo = new ProcessStartInfo();
                gameStartInfo.FileName = javaFilePath;
                gameStartInfo.Arguments = launchString;
                gameProcess.StartInfo = gameStartInfo;
                // Started with default ProcessStartInfo settings; the launcher neither waits for
                // the game nor reads its output.
                gameProcess.Start();
            } catch (Exception exception) {
                parent.Log("Launch Error: " + exception.Message);
            }
        }

        private void backgroundVersionLauncher_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called after every launch attempt, whether it succeeded or not; e.Error is not read.
        /// </summary>
        private void backgroundVersionLauncher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            parent.FinishedLaunching();
        }

        /// <summary>
        /// Returns "" for an unknown version or setting, so an unset value looks the same as an
        /// empty one.
        /// </summary>
        public string GetVersionSetting(string versionId, string settingName)
        {
            if (this.minecraftVersionSettingsDictionary.Keys.Contains(versionId))
            {
                Dictionary<string, string> setting = this.minecraftVersionSettingsDictionary[versionId];
                if (setting.Keys.Contains(settingName))
                {
                    return setting[settingName];
                } else
                {
                    return "";
                }
            } else
            {
                return "";
            }
        }

        /// <summary>
        /// Creates the version's map on first use and overwrites an existing value. Every call
        /// rewrites the whole settings file.
        /// </summary>
        public void SetVersionSetting(string versionId, string settingName, string settingValue)
        {
            Dictionary<string, string> setting;

            if (this.minecraftVersionSettingsDictionary.Keys.Contains(versionId))
            {
                setting = this.minecraftVersionSettingsDictionary[versionId];
            } else
            {
                setting = new Dictionary<string, string>();
                this.minecraftVersionSettingsDictionary.Add(versionId, setting);
            }
            
            if (setting.Keys.Contains(settingName))
            {
                setting[settingName] = settingValue;
            } else
            {
                setting.Add(settingName, settingValue);
            }

            SaveVersionSettings();
        }

        /// <summary>
        /// When the file is missing, starts with an empty map and writes it at once, so the file
        /// exists after the first start.
        /// </summary>
        private void LoadVersionSettings()
        {
            if (File.Exists(minecraftVersionSettingsPath))
            {
                StreamReader reader = new StreamReader(this.minecraftVersionSettingsPath);
                String inputString = reader.ReadToEnd();
                reader.Close();

                this.minecraftVersionSettingsDictionary = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(inputString);
            } else
            {
                this.minecraftVersionSettingsDictionary = new Dictionary<string, Dictionary<string, string>>();
                this.SaveVersionSettings();
            }
        }

        private void SaveVersionSettings()
        {
            // Values are cast to object only to fit SerializeJSON's parameter type. The JSON shape
            // is the same nested string map that LoadVersionSettings reads back.
            var resultDictionary = this.minecraftVersionSettingsDictionary.ToDictionary(pair => pair.Key, pair => (object)pair.Value);
            String resultString = this.SerializeJSON(resultDictionary);

            StreamWriter writer = new StreamWriter(this.minecraftVersionSettingsPath);
            writer.Write(resultString);
            writer.Close();
        }

        /// <summary>
        /// A version counts as downloaded when versions\&lt;id&gt;\client.jar exists. The jar is
        /// not rehashed here, but a mismatched download was already deleted.
        /// </summary>
        public bool IsVersionDownloaded(string versionId)
        {
            string versionDirectory = Path.Combine(this.minecraftVersionsPath, versionId);
            string versionJarFile = Path.Combine(versionDirectory, "client.jar");

            if (File.Exists(versionJarFile))
            {
                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// True when versions\&lt;id&gt;\saves has at least one subfolder. LaunchGame passes
        /// versions\&lt;id&gt; as game_directory, and that is the folder searched here.
        /// </summary>
        public bool IsVersionPlayed(string versionId)
        {
            string versionDirectory = Path.Combine(this.minecraftVersionsPath, versionId);
            if (Directory.Exists(versionDirectory))
            {
                string versionSavesDirectory = Path.Combine(versionDirectory, "saves");
                if (Directory.Exists(versionSavesDirectory))
                {
                    string[] savesFolders = Directory.GetDirectories(versionSavesDirectory);
                    if (savesFolders.Length > 0)
                    {
                        return true;
                    } else
                    {
                        return false;
                    }
                } else
                {
                    return false;
                }
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Stored as the text 'true' or 'false' under the Visible setting; storing it also saves
        /// the settings file.
        /// </summary>
        public void SetVersionVisible(string versionId, Boolean isVisible) {
            string isVisibleSetting = "";
            if (isVisible == true)
            {
                isVisibleSetting = "true";
            } else
            {
                isVisibleSetting = "false";
            }

            this.SetVersionSetting(versionId, "Visible", isVisibleSetting);
        }

        /// <summary>
        /// Only the exact text 'true' counts, so an unset setting reads as "" and the version is
        /// reported hidden.
        /// </summary>
        public Boolean IsVersionVisible(string versionId)
        {
            String visibilityString = this.GetVersionSetting(versionId, "Visible");

            if (visibilityString == "true")
            {
                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// The top-level object becomes a string-keyed map whose nested values stay JObject, JArray
        /// or primitive values, which is why callers cast at each level. Input whose top level is
        /// not a JSON object throws.
        /// </summary>
        private Dictionary<string, object> DeserializeJSON(string InputJSON)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(InputJSON);
        }

        /// <summary>
        /// Hashes the file and deletes it when the hex digest differs from the expected value,
        /// ignoring case. A null or empty expected hash, or a missing file, skips the check, so
        /// such downloads are kept unverified. Example: digest bytes AB 01 … become 'AB-01-…' from
        /// BitConverter and 'AB01…' once the dashes are removed, which matches 'ab01…'.
        /// </summary>
        private void RemoveIfSha1Mismatch(string filePath, string expectedSha1)
        {
            if (String.IsNullOrEmpty(expectedSha1) || !File.Exists(filePath))
            {
                return;
            }

            string actualSha1;
            using (SHA1 sha1 = SHA1.Create())
            using (FileStream stream = File.OpenRead(filePath))
            {
                actualSha1 = BitConverter.ToString(sha1.ComputeHash(stream)).Replace("-", "");
            }

            if (!String.Equals(actualSha1, expectedSha1, StringComparison.OrdinalIgnoreCase))
            {
                parent.Log("SHA1 mismatch for " + filePath + ", removing downloaded file");
                File.Delete(filePath);
            }
        }

        private string SerializeJSON(Dictionary<string, object> InputDictionary)
        {
            return JsonConvert.SerializeObject(InputDictionary);
        }

        /// <summary>
        /// Runs 7za.exe from the entry assembly's folder with the given argument text and
        /// inDirectory as the working directory; that is how callers aim extraction at the natives
        /// folder. Output is read to the end before WaitForExit so the child cannot stall on a full
        /// pipe. Returns the collected standard output, or null when the tool cannot be started;
        /// the exit code is not checked.
        /// </summary>
        public String PerformZipFunction(String arguments, String inDirectory)
        {
            String entryAssemblyPath = Assembly.GetEntryAssembly().Location;
            String programDirectory = Path.GetDirectoryName(entryAssemblyPath);

            parent.Log("Attempting to unzip: " + arguments);

            if (!Directory.Exists(inDirectory))
            {
                Directory.CreateDirectory(inDirectory);
            }

            try
            {
                Process unZipProcess = new Process();
                ProcessStartInfo unZipStartInfo = new ProcessStartInfo();

                unZipStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                unZipStartInfo.CreateNoWindow = true;
                unZipStartInfo.WorkingDirectory = inDirectory;
                unZipStartInfo.FileName = (programDirectory + "\\7za.exe");
                unZipStartInfo.Arguments = arguments;
                unZipStartInfo.UseShellExecute = false;
                unZipStartInfo.RedirectStandardOutput = true;
                unZipProcess.StartInfo = unZipStartInfo;
                unZipProcess.Start();

                string resultOutput = "";
                while (!unZipProcess.StandardOutput.EndOfStream)
                {
                    resultOutput = (resultOutput + unZipProcess.StandardOutput.ReadLine() + Environment.NewLine);
                }

                unZipProcess.WaitForExit();
                unZipProcess.Close();
                return resultOutput;
            } catch (Exception e)
            {
                parent.Log("Unable to unzip: " + e.Message);
                return null; 
            } 
        }
    }
}
