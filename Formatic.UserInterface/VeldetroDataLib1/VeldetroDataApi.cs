using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace VeldetroDataLib1
{
    /// <summary>
    /// The print settings of each cover material for each foil, kept in the MaterialPrintSettings
    /// table of the templates database, where CoverMaterialType reads them when a layer prints.
    /// The foil is the first letter of a layer's name (A to E).
    /// </summary>
    public static class VeldetroDataApi
    {
        /// <summary>
        /// The setting columns, which are also the keys of the settings dictionaries.
        /// </summary>
        private static readonly string[] SettingNames =
            { "Torque", "TorqueSpine", "BurnTime", "PrintSpeed", "MotorSpeed", "TempAlpha", "TempCenter", "UsePrintheadCalibration" };

        /// <summary>
        /// The materials that have settings for the foil, in the order they were stored.
        /// </summary>
        public static string[] GetMaterialNames(string foilType)
        {
            List<string> names = new List<string>();
            using (SqlCeConnection connection = OpenConnection())
            using (SqlCeCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT MaterialType FROM MaterialPrintSettings WHERE FoilType=@FoilType";
                command.Parameters.AddWithValue("@FoilType", foilType);
                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        names.Add(reader.GetString(0));
                    }
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// The material's settings for the foil by column name, or an empty dictionary when it has
        /// none.
        /// </summary>
        public static Dictionary<string, int> GetMaterialPrintingSettings(string materialType, string foilType)
        {
            Dictionary<string, int> settings = new Dictionary<string, int>();
            using (SqlCeConnection connection = OpenConnection())
            using (SqlCeCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT " + string.Join(", ", SettingNames) + " FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType";
                command.Parameters.AddWithValue("@MaterialType", materialType);
                command.Parameters.AddWithValue("@FoilType", foilType);
                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            settings.Add(reader.GetName(i), reader.GetInt32(i));
                        }
                    }
                }
            }
            return settings;
        }

        /// <summary>
        /// Stores all the settings of the material for the foil; each one must be in the dictionary.
        /// </summary>
        public static void UpdateValues(string materialType, string foilType, Dictionary<string, int> settings)
        {
            using (SqlCeConnection connection = OpenConnection())
            using (SqlCeCommand command = connection.CreateCommand())
            {
                List<string> assignments = new List<string>();
                foreach (string name in SettingNames)
                {
                    assignments.Add(name + "=@" + name);
                    command.Parameters.AddWithValue("@" + name, settings[name]);
                }
                command.Parameters.AddWithValue("@MaterialType", materialType);
                command.Parameters.AddWithValue("@FoilType", foilType);
                command.CommandText = "UPDATE MaterialPrintSettings SET " + string.Join(", ", assignments) + " WHERE MaterialType=@MaterialType AND FoilType=@FoilType";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the material to the foil with the default settings of the table. Returns false,
        /// adding nothing, when the foil has that material already.
        /// </summary>
        public static bool AddMaterial(string materialType, string foilType)
        {
            using (SqlCeConnection connection = OpenConnection())
            using (SqlCeCommand command = connection.CreateCommand())
            {
                command.Parameters.AddWithValue("@MaterialType", materialType);
                command.Parameters.AddWithValue("@FoilType", foilType);
                command.CommandText = "SELECT COUNT(*) FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType";
                if (Convert.ToInt32(command.ExecuteScalar()) > 0)
                {
                    return false;
                }
                command.CommandText = "INSERT INTO MaterialPrintSettings (MaterialType, FoilType) VALUES (@MaterialType, @FoilType)";
                return command.ExecuteNonQuery() == 1;
            }
        }

        /// <summary>
        /// Deletes the material's settings for the foil. Returns false when there were none.
        /// </summary>
        public static bool DeleteMaterial(string materialType, string foilType)
        {
            using (SqlCeConnection connection = OpenConnection())
            using (SqlCeCommand command = connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM MaterialPrintSettings WHERE MaterialType=@MaterialType AND FoilType=@FoilType";
                command.Parameters.AddWithValue("@MaterialType", materialType);
                command.Parameters.AddWithValue("@FoilType", foilType);
                return command.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// Opens LocalApplicationData\&lt;assembly company&gt;\Databases\Templates.sdf, the file
        /// that Template and CoverMaterialType read.
        /// </summary>
        private static SqlCeConnection OpenConnection()
        {
            string company = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCompanyAttribute>().Company;
            string dbFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), company, "Databases", "Templates.sdf");
            SqlCeConnection connection = new SqlCeConnection("Data Source=" + dbFile);
            connection.Open();
            return connection;
        }
    }
}
