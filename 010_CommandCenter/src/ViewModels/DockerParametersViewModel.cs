/*
 * Supports setting up a partner's container volume and credentials. It checks whether a file or
 * directory exists, creates a data directory under a path mapped through the device path utility,
 * writes and reads a flat JSON credentials file, and maps the unit's subsystem ID to a type
 * string. GenerateCredentialsFile fills the password from GeneratePassword, and
 * GetCredentialsFromFile reads such a file back as key=value strings. The class holds no state
 * besides the logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using CommandCenter.Services;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public class DockerParametersViewModel : IDockerParametersViewModel
    {
        private readonly ILogger<DockerParametersViewModel> logger;

        public DockerParametersViewModel(ILogger<DockerParametersViewModel> logger)
        {
            this.logger = logger;
        }

        public bool CheckIfCredentialsFileExists(string file)
        {
            return File.Exists(file);
        }

        public bool CheckIfDirectoryExists(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public bool GenerateDirectory(string partnerName)
        {
            try
            {
                // The partner name becomes one path segment between the volumes root and _data.
                // Directory.CreateDirectory also creates missing parents and succeeds if the
                // directory already exists, and any exception is logged and reported as false.
                var path = Utilities.Device.DevicePaths.Map("/docker/volumes/" + partnerName + "/_data");
                Directory.CreateDirectory(path);
                logger.LogInformation("Directory created.");
            }
            catch (Exception)
            {
                logger.LogInformation("Directory NOT created.");
                return false;
            }

            return true;
        }

        public List<string> GetCredentialsFromFile(string file)
        {
            var items = new List<string>();
            // Read and parse errors are not caught and reach the caller. Each top-level property
            // becomes one name=value entry, and only the property names, joined by commas, are
            // logged.
            string json = System.IO.File.ReadAllText(file);
            JObject parsed = JObject.Parse(json);
            foreach (var pair in parsed)
            {
                items.Add(pair.Key + "=" + pair.Value);
            }

            var result = string.Join(", ", parsed.Properties().Select(property => property.Name));
            logger.LogInformation(result.ToString());
            return items;
        }

        public void GenerateCredentialsFile(string partnerName, string file)
        {
            // Builds a two-property JSON object holding the partner name as the user name and a
            // fresh 16-character password; WriteAllText overwrites an existing file.
            string Credentials = "{" + "\"EDGE_MATROX_USERNAME\": \"" + partnerName + "\", " + "\"EDGE_MATROX_PASSWORD\": \"" + this.GeneratePassword() + "\"}";
            logger.LogInformation("Credentials generated for " + partnerName);

            System.IO.File.WriteAllText(file, Credentials);
        }

        public string GeneratePassword()
        {
            const string CodeAlphabet = "ABCDEFGHJKLMNOPQRSTUVWXYZ" +
                                        "abcdefghijkmnopqrstuvwxyz" +
                                        "0123456789" + "!@$?_-";
            List<char> codeChars = new List<char>();

            // Runs sixteen times, since the list starts empty. Each character is drawn uniformly
            // from the alphabet and inserted at a random position from 0 to the current length, so
            // with three characters present the index is 0, 1, 2 or 3. RandomNumberGenerator
            // supplies cryptographic randomness for both draws.
            for (int i = codeChars.Count; i < 16; i++)
            {
                var index = codeChars.Count == 0 ? codeChars.Count : RandomNumberGenerator.GetInt32(codeChars.Count + 1);
                codeChars.Insert(index, CodeAlphabet[RandomNumberGenerator.GetInt32(CodeAlphabet.Length)]);
            }

            return new string(codeChars.ToArray());
        }

        public string GetSubSystemType(IInformationObserver informationObserver)
        {
            // Four known subsystem IDs map to fixed strings; any other value yields the unknown
            // string.
            switch (informationObserver.SubsystemID)
            {
                case (int)UnitSubSystemID.MonarchEdgeEncoder8Bit: return "matroxMonarchEdgeE4_8Bit";
                case (int)UnitSubSystemID.MonarchEdgeEncoder10Bit: return "matroxMonarchEdgeE4_10Bit";
                case (int)UnitSubSystemID.MonarchEdgeDecoder: return "matroxMonarchEdgeD4";
                case (int)UnitSubSystemID.MonarchEdgeEncoderDecoder: return "matroxMonarchEdgeS1";
                default: return "matroxMonarchUnknown";
            }
        }
    }
}
