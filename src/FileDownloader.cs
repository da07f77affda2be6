/*
 * Fetches a resource over HTTP, either as one string or streamed into a file on disk. The two
 * public Download overloads only forward to private workers, and both report failures as
 * InvalidOperationException carrying the URL and the underlying message. Creating an instance
 * changes a process-wide TLS setting, and that setting then holds for every later web request.
 */
using System;
using System.Net;
using System.IO;
using System.Security.Authentication;


namespace Minecraft_Launcher
{
   public class FileDownloader
    {
        public const SslProtocols _Tls12 = SslProtocols.Tls12;
        public const SecurityProtocolType Tls12 = SecurityProtocolType.Tls12;

        public FileDownloader()
        {
            // ServicePointManager.SecurityProtocol is static, so this limits every request in the
            // process to TLS 1.2, not just requests made through this instance.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        public string Download(string UniformResourceLocator)
        {
            return DownloadFileToString(UniformResourceLocator);
        }
        public bool Download(string UniformResourceLocator, string FilePath, bool OverWrite)
        {
            return DownloadFileToPath(UniformResourceLocator, FilePath, OverWrite);
        }
        private string DownloadFileToString(string UniformResourceLocator)
        {
            // Only the empty string is rejected here. A null URL passes this test, and new Uri
            // then throws ArgumentNullException; that call is outside the try, so the exception
            // reaches the caller unwrapped.
            if (UniformResourceLocator != "")
            {
                Uri uri = new Uri(UniformResourceLocator);
                var request = WebRequest.Create(uri);
                try
                {
                    // GetResponse throws WebException for error statuses. The cast throws for a
                    // non-HTTP scheme such as file. Both end in the outer catch.
                    var response = (HttpWebResponse)request.GetResponse();
                    // Any status other than 200, including another success code, is treated as a
                    // failure.
                    if (HttpStatusCode.OK == response.StatusCode)
                    {
                        string Data = "";
                        try
                        {
                            //memory is inefficent
                            Stream stream = response.GetResponseStream();
                            var sReader = new StreamReader(stream);
                            // A StreamReader given no encoding decodes as UTF-8 unless a byte
                            // order mark says otherwise.
                            Data = sReader.ReadToEnd();
                            sReader.Close();
                            stream.Dispose();
                        }
                        catch (Exception e)
                        {
                            response.Close();
                            throw new System.InvalidOperationException("Error reading data from " + UniformResourceLocator + " with error " + e.Message);
                        }
                        return Data;
                    }
                    else
                    {
                        response.Close();
                        throw new System.InvalidOperationException("Failed to retrieve data from " + UniformResourceLocator + " with error " + response.StatusCode + " " + response.StatusDescription);
                    }
                }
                catch (Exception e)
                {
                    // The two exceptions thrown above are also inside this try, so they are caught
                    // here and wrapped again. The caller then sees "Failed to retrieve data from"
                    // in front of the earlier message.
                    throw new System.InvalidOperationException("Failed to retrieve data from " + UniformResourceLocator + " with error " + e.Message);
                }
            }
            else
            {
                throw new System.InvalidOperationException("URL cannot be empty");
            }
        }

        /// <summary>
        /// Returns false when the file already exists and OverWrite is false. Returns true once the
        /// body has been streamed to disk. Any failure is rethrown as InvalidOperationException,
        /// after a partly written file has been removed.
        /// </summary>
        private bool DownloadFileToPath(string UniformResourceLocator, string FilePath, bool OverWrite)
        {
            // Declared outside the try so the catch can tell whether the server had answered. It
            // is still null after a failure in the existence check, the delete, the directory
            // creation or the request.
            WebResponse Response = null;
            //Try to download the file to the target path
            try
            {
                //delete if exists and overwrite
                if (File.Exists(FilePath))
                {
                    if (OverWrite)
                    {
                        File.Delete(FilePath);
                    }
                    else
                    {
                        return false;
                    }
                }
                //only download if not exists
                if (!File.Exists(FilePath))
                {
                    // Check If Directory Exists
                    if (!string.IsNullOrEmpty(Path.GetDirectoryName(FilePath)) && !Directory.Exists(Path.GetDirectoryName(FilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    }
                    //Request the file
                    WebRequest Request = WebRequest.Create(UniformResourceLocator);
                    Response = Request.GetResponse();
                    //Stream from buffer
                    Stream ResponseStream = Response.GetResponseStream();
                    byte[] Buffer = new byte[1024];
                    //Stream from read/write handle to disk
                    using (FileStream DownloadFileStream = new FileStream(FilePath, FileMode.Create))
                    {
                        int bytesSize = 0;
                        // Read may return fewer bytes than the 1024-byte buffer holds, and it
                        // returns 0 only at the end of the stream. For a 3,000-byte body the loop
                        // writes 1024, 1024 and 952 bytes, then stops.
                        while ((bytesSize = ResponseStream.Read(Buffer, 0, Buffer.Length)) > 0)
                        {
                            DownloadFileStream.Write(Buffer, 0, bytesSize);
                        }
                    }
                    // These closes run only on success; on failure the catch closes the response
                    // instead.
                    ResponseStream.Close();
                    Response.Close();
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception e)
            {
                if (Response != null)
                {
                    // The file is written only after the response came, so a file there now is
                    // this download's, and may be cut short.
                    Response.Close();
                    File.Delete(FilePath);
                }
                throw new System.InvalidOperationException("Failed to download " + UniformResourceLocator + " with error " + e.Message);
            }
        }
    }
}
