using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Services;
using Gardalor;
using Gardalor.DataBase;
using PlateRecognition.Common;

namespace AutoVPRSPlugin.Core.Db
{
    /// <summary>
    /// A plate analyst's car database: its groups and its cars, each car with its groups, in Firebird as
    /// the face database. Without a dedicated server each server keeps its own in its data folder, on its
    /// own Firebird (the account of ArchiveConfig.xml); with one (the general settings' IsDedicated) the
    /// whole system keeps it on that database server. Adding and changing both store the group or car
    /// under its id.
    /// </summary>
    internal abstract class CarDatabase
    {
        /// <summary>The folder of the server's car databases (and of the engines' settings files).</summary>
        public static string Folder => Path.Combine(AppDataPaths.DataFolder, "AutoVPRS");

        /// <summary>The database of that name: a file of the data folder, or a database of the dedicated server.</summary>
        public static CarDatabase Open(GeneralSettings settings, string name)
        {
            if (settings.IsDedicated)
            {
                return new FirebirdCarDatabase(ConnectionString(settings, name + ".fdb"));
            }
            Directory.CreateDirectory(Folder);
            var server = FirebirdDatabase.ServerAccount();
            var account = new GeneralSettings { IpAddress = server.Ip, Port = server.Port, User = server.User, Password = server.Password };
            return new FirebirdCarDatabase(ConnectionString(account, Path.Combine(Folder, name + ".fdb")));
        }

        /// <summary>Whether the database server of the settings can be reached and signed in to.</summary>
        public static bool CheckConnection(GeneralSettings settings)
        {
            try
            {
                new FbServerProperties(ConnectionString(settings, null)).GetServerVersion();
                return true;
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogInfoException(e, "The car database server " + settings.IpAddress + ":" + settings.Port + " can't be used");
                return false;
            }
        }

        public abstract CarGroup[] GetGroups();

        public abstract void SaveGroup(CarGroup group);

        /// <summary>The group goes, and so does its place among the groups of each car.</summary>
        public abstract void RemoveGroup(CarGroup group);

        public abstract CarRecord[] GetRecords();

        public abstract void SaveRecord(CarRecord record);

        public abstract void RemoveRecord(CarRecord record);

        private static string ConnectionString(GeneralSettings settings, string database)
        {
            var builder = new FbConnectionStringBuilder
            {
                DataSource = settings.IpAddress,
                Port = settings.Port,
                UserID = settings.User,
                Password = settings.Password,
                Charset = "UTF8"
            };
            if (database != null)
            {
                builder.Database = database;
            }
            return builder.ToString();
        }
    }
}
