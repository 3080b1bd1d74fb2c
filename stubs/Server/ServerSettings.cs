// Stands in for the document-management server, which can't be had: the stand-in's own settings
// (server.settings.xml): where it listens and the users that may sign in, with the type of their mail settings.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Torvivia.ServerStandIn
{
    internal sealed class ServerSettings
    {
        internal sealed class User
        {
            internal string Name, Password, DisplayName, Language, MailSettings;
        }

        internal int Port;
        internal string BasePath;
        internal int MaxUploadSize;
        /// <summary>The client version offered for download ("major.minor.build"); none when empty.</summary>
        internal string ClientVersion;
        internal readonly List<User> Users = new List<User>();

        internal static ServerSettings Load(string path)
        {
            var root = XDocument.Load(path).Root;
            var settings = new ServerSettings
            {
                Port = (int)root.Attribute("Port"),
                BasePath = ((string)root.Attribute("BasePath") ?? "").Trim('/'),
                MaxUploadSize = (int?)root.Attribute("MaxUploadSize") ?? 0,
                ClientVersion = (string)root.Attribute("ClientVersion")
            };
            settings.Users.AddRange(root.Elements("User").Select(u => new User
            {
                Name = (string)u.Attribute("Name"),
                Password = (string)u.Attribute("Password"),
                DisplayName = (string)u.Attribute("DisplayName"),
                Language = (string)u.Attribute("Language"),
                MailSettings = (string)u.Attribute("MailSettings")
            }));
            return settings;
        }
    }
}
