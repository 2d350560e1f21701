/*
 * A command-line tool that either uploads firmware files to a device over HTTP on port 8080 or
 * writes a JSON manifest of those files' sizes and SHA-256 hashes. Main lowercases and checks the
 * arguments, then builds a GUpdater from the target and model. For an update, Start checks the
 * device's Server header, builds the manifest with MakeJson, posts it to open a session, uploads
 * each file and deletes the session. MakeJson also fills the per-file path arrays from folders
 * under the executable's directory, so it must run before any upload. Each HTTP step returns a
 * status code, and the first unexpected one ends the run with -1.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;


namespace UpdateClient
{
    /// <summary>
    /// Model names accepted after /m. Main compares them with arguments that were already
    /// lowercased, so these values must stay lowercase to ever match.
    /// </summary>
    public class PROJECT
    {
        public const string RI1000  = "ries";
        public const string RI2000  = "wries";
        public const string ASTI    = "asti";
        public const string RI1000X = "riesx";
        public const string RI2000X = "wriesx";
    }

    /// <summary>
    /// Pieces joined into request URIs against the device, for example uri + FIRMWARE + ENGINE1
    /// gives ".../update/firmwares/engine1.ctl".
    /// </summary>
    class URL
    {
        public const string HTTP = "http:/";
        public const string STATUS = "/status.json";
        public const string UPDATE = "/update";
        public const string SESSION = "/update/session";
        public const string FIRMWARE = "/update/firmwares";

        /// <summary>
        /// Upload endpoints for models with front and rear controllers.
        /// </summary>
        public const string FRONT_ENGINE = "/front_engine.ctl";
        public const string REAR_ENGINE = "/rear_engine.ctl";

        /// <summary>
        /// Upload endpoints for the two-controller models ries and wries.
        /// </summary>
        public const string ENGINE1 = "/engine1.ctl";
        public const string ENGINE2 = "/engine2.ctl";
        public const string GIB = "/gib.apk";
        public const string SCB = "/scb.bin";
    }

    /// <summary>
    /// Substrings placed between "*" wildcards to find firmware folders and files on disk, for
    /// example "*" + ".apk" + "*" matches any name containing ".apk".
    /// </summary>
    class FILLTER
    {
        public const string engine1 = "1st_encrypted";
        public const string engine2 = "2nd_encrypted";
        public const string front_engine = "front_encrypted";
        public const string rear_engine = "rear_encrypted";
        public const string gib = ".apk";
        public const string scb = ".bin";
        /// <summary>
        /// Each model's root folder is searched directly under the executable's base directory.
        /// </summary>
        public const string RI1000_folder = "Ri1000_updater";
        public const string RI1000X_folder = "Ri1000X_updater";
        public const string RI2000_folder = "Ri2000_updater";
        public const string RI2000X_folder = "Ri2000X_updater";
        public const string ASTI_folder = "Ri4000_updater";
        /// <summary>
        /// The controller firmware folder is searched inside the chosen model root folder, while
        /// the apk and bin files sit in that root itself.
        /// </summary>
        public const string CTL_folder = "CTL_";
    }

    /// <summary>
    /// Holds the target URI and model, plus the firmware paths that MakeJson finds and Start later
    /// uploads.
    /// </summary>
    class GUpdater
    {
        public const string port = "8080";

        private string serverIP;
        private string model;
        /// <summary>
        /// Base URI built once in the constructor from the target argument and port.
        /// </summary>
        private string uri;

        /// <summary>
        /// Each array holds every file matching one FILLTER pattern, and only its last entry is
        /// hashed and uploaded. They stay null until MakeJson fills the ones the model needs.
        /// </summary>
        private string[] engine1_path;
        private string[] engine2_path;
        private string[] front_engine_path;
        private string[] rear_engine_path;
        private string[] gib_path;
        private string[] scb_path;

        /// <summary>
        /// Static because LogWrite and the NotFoundException constructor read it. It is set only
        /// when exactly four arguments are given and the fourth is "/log".
        /// </summary>
        private static bool log_enable = false;

        /// <summary>
        /// Returns 0 after a successful update or hash file, and -1 otherwise, including after help
        /// output and any parameter error. With more than four arguments the extra ones are ignored
        /// and logging stays off.
        /// </summary>
        static int Main(string[] args)
        {
            int returnType = -1;
            string argument = "";

            // Lowercasing here makes "/M" and "RIESX" as valid as "/m" and "riesx". The joined
            // string is only used for the log line below.
            for (var index = 0; index < args.Length; index++)
            {
                args[index] = args[index].ToLowerInvariant();
                argument += args[index] + " ";
            }

            // This runs before the first LogWrite so that the argument line itself can be logged.
            if (args.Length == 4)
            {
                if (args[3].Equals("/log"))
                    log_enable = true;
                else
                    log_enable = false;
            }

            LogWrite("Argument : " + argument);

            // Only one- and two-argument calls print anything here. Other counts are handled by
            // the chain below, which for one or two non-help arguments also prints "Invalid number
            // of parameters." and returns -1.
            switch (args.Length)
            {
                case 0:
                    returnType = -1;
                    break;

                case 1:
                case 2:
                    if (!args[0].Equals("/help") && !args[0].Equals("/h"))
                    {
                        System.Console.WriteLine("parameter error");
                    }
                    break;

                case 3:
                    break;
            }

            if (args.Length == 0)
            {
                System.Console.WriteLine("No parameters.");
            }
            else if (args[0].Equals("/help") || args[0].Equals("/h"))
            {
                System.Console.WriteLine("help function");
                System.Console.WriteLine("Cammand Format : /[PRINTER_IP or hash] /m [PROJECT_NAME] [/log]");
                System.Console.WriteLine("[PROJECT NAME] : [ries, riesx, wries, wriesx, asti]");
                System.Console.WriteLine("[hash] Generates hash file for firmware verification.");
                System.Console.WriteLine("[/log] is an option to view the log.");
                System.Console.WriteLine("EX) /192.168.123.3 /m RIESX");
            }
            else if (args.Length < 3)
            {
                System.Console.WriteLine("Invalid number of parameters.");
                return -1;
            }
            else
            {
                if (!args[1].Equals("/m"))
                {
                    System.Console.WriteLine("parameter error : /m");
                }
                else if(
                    !args[2].Equals(PROJECT.RI1000) &&
                    !args[2].Equals(PROJECT.RI2000) &&
                    !args[2].Equals(PROJECT.ASTI) &&
                    !args[2].Equals(PROJECT.RI1000X) &&
                    !args[2].Equals(PROJECT.RI2000X))
                {
                    System.Console.WriteLine("parameter error : unknown machine");
                }
                else
                {
                    // The first argument is either the "/"-prefixed target or "/hash". In the hash
                    // case the URI built from it is never used.
                    GUpdater gupdater = new GUpdater(args[0], args[2]);

                    // Hash mode touches only local files and always reports 0 if CreateHashFile
                    // returns without throwing.
                    if (args[0].Equals("/hash"))
                    {
                        gupdater.CreateHashFile();
                        returnType = 0;
                    }
                    else
                    {
                        returnType = gupdater.Start();
                    }
                }
            }
            return returnType;
        }

        private GUpdater(string IP, string model)
        {
            serverIP = IP;
            this.model = model;
            uri = URL.HTTP + serverIP + ":" + port;
        }

        /// <summary>
        /// Runs the update in a fixed order: status check, manifest, session open, controller
        /// uploads for the model, apk, bin, then session delete. Any wrong status code, or any
        /// exception, makes it return -1 immediately, and later steps are skipped.
        /// </summary>
        private int Start()
        {
            try
            {
                LogWrite("start()");

                // Only -1 is rejected, which GetStatus returns on a Server name mismatch. Any
                // other status code that GetResponse returns passes this check.
                if (GetStatus(uri + URL.STATUS, model) == -1)
                    return -1;

                JObject json = null;

                // Besides building the manifest, MakeJson fills the path arrays indexed below. A
                // null result means a folder or file was not found.
                if ((json = MakeJson(model)) == null)
                    return -1;

                // The session must be created, with status 201, before any firmware file is
                // posted.
                if (PostJson(uri + URL.SESSION, json) != 201)
                    return -1;

                // The controller files uploaded depend on the model and match the manifest entries
                // MakeJson added: engine1 and engine2, a front file only, or front and rear.
                switch (model)
                {
                    case PROJECT.RI1000:
                    case PROJECT.RI2000:
                        LogWrite("CTL1");
                        if (PostFile(uri + URL.FIRMWARE + URL.ENGINE1, engine1_path[engine1_path.Length - 1]) != 201)
                            return -1;

                        LogWrite("CTL2");
                        if (PostFile(uri + URL.FIRMWARE + URL.ENGINE2, engine2_path[engine2_path.Length - 1]) != 201)
                            return -1;
                        break;

                    case PROJECT.RI1000X:
                        LogWrite("FRONT CTL");
                        if (PostFile(uri + URL.FIRMWARE + URL.FRONT_ENGINE, front_engine_path[front_engine_path.Length - 1]) != 201)
                            return -1;
                        break;


                    case PROJECT.RI2000X:
                    case PROJECT.ASTI:
                        LogWrite("FRONT CTL");
                        if (PostFile(uri + URL.FIRMWARE + URL.FRONT_ENGINE, front_engine_path[front_engine_path.Length - 1]) != 201)
                            return -1;
                        LogWrite("REAR CTL");
                        if (PostFile(uri + URL.FIRMWARE + URL.REAR_ENGINE, rear_engine_path[rear_engine_path.Length - 1]) != 201)
                            return -1;
                        break;
                }

                // The apk and bin uploads are common to every model and follow the controller
                // files.
                LogWrite("APP");
                if (PostFile(uri + URL.FIRMWARE + URL.GIB, gib_path[gib_path.Length - 1]) != 201)
                    return -1;

                LogWrite("SCB");
                if (PostFile(uri + URL.FIRMWARE + URL.SCB, scb_path[scb_path.Length - 1]) != 201)
                    return -1;

                // Closing the session must return 200, unlike the 201 expected from the posts.
                if (Delete(uri + URL.SESSION) != 200)
                    return -1;
            }
            catch (SocketException)
            {
                // Logging is the only report, so with /log absent the caller sees only the -1
                // result.
                LogWrite("Connection failure with server");
                return -1;
            }
            catch (Exception e)
            {
                // Any other failure, including WebException thrown by GetResponse for error
                // statuses, is logged in full and turned into -1.
                LogWrite(e.ToString());
                return -1;
            }
            LogWrite("Normal shutdown");
            return 0;
        }

        /// <summary>
        /// Sends a body-less DELETE and returns the numeric status code after closing the response.
        /// </summary>
        private int Delete(string uri)
        {
            LogWrite("delete()");

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "DELETE";
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            int resultCode = (int)response.StatusCode;
            response.Close();

            return resultCode;
        }

        /// <summary>
        /// Writes the same manifest that an update would post as fwhash.json into the last model
        /// root folder that matches. When no root folder matches, the NotFoundException thrown here
        /// is not caught by this method.
        /// </summary>
        private void CreateHashFile()
        {
            LogWrite("makeJson()");

            string load_path = AppDomain.CurrentDomain.BaseDirectory;
            LogWrite("loot_path : " + load_path);
            string[] root_path = null;

            switch(model)
            {
                case PROJECT.RI1000:
                    root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI1000_folder + "*");
                    break;
                case PROJECT.RI1000X:
                    root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI1000X_folder + "*");
                    break;
                case PROJECT.RI2000:
                    root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI2000_folder + "*");
                    break;
                case PROJECT.RI2000X:
                    root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI2000X_folder + "*");
                    break;
                case PROJECT.ASTI:
                    root_path = Directory.GetDirectories(load_path, "*" + FILLTER.ASTI_folder + "*");
                    break;
            }

            if (root_path.Length == 0)
            {
                throw new NotFoundException("loot folder");
            }

            // MakeJson searches the root folders again and picks the same last entry, so the file
            // lands beside the firmware it describes.
            File.WriteAllText(Path.Combine(root_path[root_path.Length - 1], "fwhash.json"), MakeJson(model).ToString());
        }

        /// <summary>
        /// Returns an object keyed by firmware name, each value holding "Size" in bytes and a
        /// lowercase hex "Hash". Example for riesx: front_engine.ctl, gib.apk, then sub.bin. It
        /// returns null when a NotFoundException is thrown, and it sets the path fields as a side
        /// effect.
        /// </summary>
        private JObject MakeJson(string model)
        {
            LogWrite("makeJson()");

            JObject json = new JObject();

            string load_path = AppDomain.CurrentDomain.BaseDirectory;
            string[] root_path = null;
            string[] ctl_folder_path = null;

            LogWrite("loot_path : " + load_path);

            // Only NotFoundException is caught below. Other I/O errors leave this method uncaught.
            try
            {
                switch (model)
                {
                    case PROJECT.RI1000:
                        root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI1000_folder + "*");
                        break;
                    case PROJECT.RI1000X:
                        root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI1000X_folder + "*");
                        break;
                    case PROJECT.RI2000:
                        root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI2000_folder + "*");
                        break;
                    case PROJECT.RI2000X:
                        root_path = Directory.GetDirectories(load_path, "*" + FILLTER.RI2000X_folder + "*");
                        break;
                    case PROJECT.ASTI:
                        root_path = Directory.GetDirectories(load_path, "*" + FILLTER.ASTI_folder + "*");
                        break;
                }

                if (root_path.Length == 0)
                {
                    throw new NotFoundException("loot folder");
                }

                // Controller files are looked up only in the last CTL_ folder of the chosen root.
                ctl_folder_path = Directory.GetDirectories(root_path[root_path.Length-1], "*" + FILLTER.CTL_folder + "*");

                LogWrite("ctl folder : " + ctl_folder_path[ctl_folder_path.Length - 1]);

                switch (model)
                {
                    case PROJECT.RI1000:
                    case PROJECT.RI2000:
                        // Each required file type is checked for an empty match right after the
                        // search, so the first missing one ends the build with its name logged.
                        engine1_path = Directory.GetFiles(ctl_folder_path[ctl_folder_path.Length - 1], "*" + FILLTER.engine1 + "*");
                        if (engine1_path.Length == 0)
                        {
                            throw new NotFoundException("ctl1 firmware");
                        }

                        engine2_path = Directory.GetFiles(ctl_folder_path[ctl_folder_path.Length - 1], "*" + FILLTER.engine2 + "*");
                        if (engine2_path.Length == 0)
                        {
                            throw new NotFoundException("ctl2 firmware");
                        }
                        break;

                    case PROJECT.RI1000X:
                        front_engine_path = Directory.GetFiles(ctl_folder_path[ctl_folder_path.Length - 1], "*" + FILLTER.front_engine + "*");
                        if (front_engine_path.Length == 0)
                        {
                            throw new NotFoundException("front ctl firmware");
                        }
                        break;

                    case PROJECT.RI2000X:
                    case PROJECT.ASTI:
                        front_engine_path = Directory.GetFiles(ctl_folder_path[ctl_folder_path.Length - 1], "*" + FILLTER.front_engine + "*");
                        if (front_engine_path.Length == 0)
                        {
                            throw new NotFoundException("front ctl firmware");
                        }

                        rear_engine_path = Directory.GetFiles(ctl_folder_path[ctl_folder_path.Length - 1], "*" + FILLTER.rear_engine + "*");
                        if (rear_engine_path.Length == 0)
                        {
                            throw new NotFoundException("rear ctl firmware");
                        }
                        break;
                }

                // The apk and bin files are searched in the root folder itself, not in the CTL_
                // folder.
                gib_path = Directory.GetFiles(root_path[root_path.Length - 1], "*" + FILLTER.gib + "*");
                scb_path = Directory.GetFiles(root_path[root_path.Length - 1], "*" + FILLTER.scb + "*");

                if (gib_path.Length == 0)
                {
                    throw new NotFoundException("gib apk");
                }

                if (scb_path.Length == 0)
                {
                    throw new NotFoundException("scb bin");
                }

                // Size comes from FileInfo.Length and Hash from GetChecksum, both taken from the
                // same last matched path that Start uploads.
                JObject gib_info = new JObject();
                gib_info.Add("Size", new FileInfo(gib_path[gib_path.Length - 1]).Length);
                gib_info.Add("Hash", GetChecksum(gib_path[gib_path.Length - 1]));

                JObject scb_info = new JObject();
                scb_info.Add("Size", new FileInfo(scb_path[scb_path.Length - 1]).Length);
                scb_info.Add("Hash", GetChecksum(scb_path[scb_path.Length - 1]));

                JObject engine1_info = new JObject();
                JObject engine2_info = new JObject();
                JObject front_engine_info = new JObject();
                JObject rear_engine_info = new JObject();

                switch (model)
                {
                    case PROJECT.RI1000:
                    case PROJECT.RI2000:
                        engine1_info.Add("Size", new FileInfo(engine1_path[engine1_path.Length - 1]).Length);
                        engine1_info.Add("Hash", GetChecksum(engine1_path[engine1_path.Length - 1]));

                        engine2_info.Add("Size", new FileInfo(engine2_path[engine2_path.Length - 1]).Length);
                        engine2_info.Add("Hash", GetChecksum(engine2_path[engine2_path.Length - 1]));

                        // These keys are the upload file names, so the device can match each
                        // posted file to its entry.
                        json.Add("engine1.ctl", engine1_info);
                        json.Add("engine2.ctl", engine2_info);
                        break;

                    case PROJECT.RI1000X:
                        front_engine_info.Add("Size", new FileInfo(front_engine_path[front_engine_path.Length - 1]).Length);
                        front_engine_info.Add("Hash", GetChecksum(front_engine_path[front_engine_path.Length - 1]));

                        json.Add("front_engine.ctl", front_engine_info);
                        break;

                    case PROJECT.RI2000X:
                    case PROJECT.ASTI:
                        front_engine_info.Add("Size", new FileInfo(front_engine_path[front_engine_path.Length - 1]).Length);
                        front_engine_info.Add("Hash", GetChecksum(front_engine_path[front_engine_path.Length - 1]));

                        json.Add("front_engine.ctl", front_engine_info);

                        rear_engine_info.Add("Size", new FileInfo(rear_engine_path[rear_engine_path.Length - 1]).Length);
                        rear_engine_info.Add("Hash", GetChecksum(rear_engine_path[rear_engine_path.Length - 1]));

                        json.Add("rear_engine.ctl", rear_engine_info);
                        break;
                }

                // The bin file's entry is keyed "sub.bin", while its upload goes to "/scb.bin".
                json.Add("gib.apk", gib_info);
                json.Add("sub.bin", scb_info);
            }
            catch (NotFoundException)
            {
                // The constructor of NotFoundException already logged what was missing, so a null
                // result is enough for callers.
                json = null;
            }

            return json;
        }

        /// <summary>
        /// Returns the SHA-256 of the whole file as 64 lowercase hex characters, or null when the
        /// file does not exist.
        /// </summary>
        public string GetChecksum(string filePath)
        {
            LogWrite("GetChecksum():" + filePath);

            if (!File.Exists(filePath))
            {
                return null;
            }
            using (FileStream fileStream = File.OpenRead(filePath))
            {
                var sha256 = new SHA256Managed();
                // BitConverter gives "AB-01-..." style text; removing dashes and lowercasing turns
                // bytes 0xAB, 0x01 into "ab01".
                return BitConverter.ToString(sha256.ComputeHash(fileStream))
                    .Replace("-", string.Empty)
                    .ToLower();
            }
        }


        /// <summary>
        /// Sends GET to the status URI and returns its status code only if the response's Server
        /// header exactly matches the product name expected for the model. Otherwise it returns -1.
        /// The comparison is case-sensitive and the body is never read.
        /// </summary>
        private int GetStatus(string uri, string model)
        {
            int resultCode = -1;

            LogWrite("getStatus() : " + uri);

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Method = "GET";
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            // An unmatched model leaves resultCode at -1, though Main only lets the five known
            // models reach this point.
            switch (model)
            {
                case PROJECT.RI1000:
                    if (httpWebResponse.Server.Equals("Ralvirix Ri-1000"))
                        resultCode = (int)httpWebResponse.StatusCode;
                    break;

                case PROJECT.RI1000X:
                    if (httpWebResponse.Server.Equals("Ralvirix Ri-1000X"))
                        resultCode = (int)httpWebResponse.StatusCode;
                    break;

                case PROJECT.RI2000:
                    if (httpWebResponse.Server.Equals("Ralvirix Ri-2000"))
                        resultCode = (int)httpWebResponse.StatusCode;
                    break;

                case PROJECT.RI2000X:
                    if (httpWebResponse.Server.Equals("Ralvirix Ri-2000X"))
                        resultCode = (int)httpWebResponse.StatusCode;
                    break;

                case PROJECT.ASTI:
                    if (httpWebResponse.Server.Equals("Ralvirix Ri-4000"))
                        resultCode = (int)httpWebResponse.StatusCode;
                    break;
            }

            if (resultCode == -1)
            {
                LogWrite("Server Name not match");
                LogWrite("Machine is not " + model);
            }

            // The response is closed on both the match and the mismatch paths before returning.
            httpWebResponse.Close();

            return resultCode;
        }

        /// <summary>
        /// Posts the manifest as UTF-8 text and returns the response status code, which Start
        /// expects to be 201.
        /// </summary>
        private int PostJson(string uri, JObject json)
        {
            LogWrite("postJson");

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Method = "POST";

            byte[] bytes = Encoding.UTF8.GetBytes(json.ToString());
            // ContentLength is set from the encoded byte count, not the character count, because
            // multibyte characters take more than one byte.
            httpWebRequest.ContentLength = bytes.Length;

            // The body is written and the stream closed before GetResponse sends the request and
            // waits for the reply.
            Stream httpStream = httpWebRequest.GetRequestStream();
            httpStream.Write(bytes, 0, bytes.Length);
            httpStream.Close();

            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            int resultCode = (int)httpWebResponse.StatusCode;
            httpWebResponse.Close();

            return resultCode;
        }

        /// <summary>
        /// Streams one file as the raw POST body and returns the status code. Example: a
        /// 10,000-byte file goes out as reads of 4096, 4096 and 1808 bytes.
        /// </summary>
        private int PostFile(string uri, string filePath)
        {
            LogWrite("postFile():" + uri);

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Method = "POST";

            // The declared length is the file size on disk, so the loop below must send exactly
            // that many bytes.
            long fileLength = new FileInfo(filePath).Length;
            BinaryReader binaryReadStream = new BinaryReader(File.Open(filePath, FileMode.Open));

            byte[] buf = new byte[4096];
            httpWebRequest.ContentLength = fileLength;

            int n;

            Stream httpStream = httpWebRequest.GetRequestStream();
            // Read returns 0 at end of file, which ends the loop. The last chunk writes only n
            // bytes, not the whole buffer.
            while ((n = binaryReadStream.Read(buf, 0, buf.Length)) > 0)
            {
                httpStream.Write(buf, 0, n);
            }

            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

            int resultCode = (int)httpWebResponse.StatusCode;
            httpWebResponse.Close();

            return resultCode;
        }


        /// <summary>
        /// Signals a missing folder or firmware file. Its constructor writes "&lt;path&gt; Not
        /// Found" through LogWrite, so the message appears when /log is on, even though MakeJson
        /// swallows the exception.
        /// </summary>
        private class NotFoundException : Exception
        {
            public NotFoundException(string path)
            {
                LogWrite(path + " Not Found");
            }

        }

        /// <summary>
        /// Writes to the console only when /log was given, so every progress and error message in
        /// this class is silent by default.
        /// </summary>
        public static void LogWrite(string log)
        {
            if (log_enable)
                System.Console.WriteLine(log);
        }
    }
}
