/*
 * Loads, lists, deletes and copies cover templates stored in a SQL Server Compact database file
 * found through GetConnectionString, and maps stored rows onto Template subclasses. Each template
 * has a row in the Template table with its Type, Material, Softness and Creator. Its sizes sit in
 * one of Template1A, Template1B or Template2A under the same Name, and its windows are rows of the
 * windows table keyed by TemplateName. GetTemplateFromName and DeleteTemplateByName first read the
 * Type text to choose the type-specific table. PasteTemplate and CopyRows duplicate all of these
 * rows under a new numbered name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Globalization;

using System.Data.SqlServerCe;

namespace Alreza.UserInterface
{

    /// <summary>
    /// Base of the template kinds that GetTemplateFromName builds; subclasses add their own size,
    /// margin and window fields and supply GetCSV.
    /// </summary>
    public abstract class Template
    {
        #region Member Variables

        /// <summary>
        /// Filled from the Name column of the type-specific table, not of the Template table.
        /// </summary>
        internal string mName;
        /// <summary>
        /// Type, material and softness come from text columns of the Template table, parsed by enum
        /// member name.
        /// </summary>
        internal TEMPLATE_TYPE mType;
        internal MATERIAL mMaterial;
        internal SOFTNESS mSoftness;

        #endregion

        /// <summary>
        /// This abstract method returns a CSV representation of the object instance.
        /// This format of the CSV must match the attribute headers of the database file 
        /// as this CSV is directly submitted to the reports database file for report generation.
        /// </summary>

        public abstract string GetCSV();

        /// <summary>
        /// This function returns a sub-class of type Template from the database file given a template's name
        /// </summary>
        /// <returns>Template</returns>

        public static Template GetTemplateFromName(string templateName)
        {
            // A new connection is opened per call, and the using block disposes it on every return
            // path, including the early null returns.
            using (SqlCeConnection con1 = new SqlCeConnection(GetConnectionString()))
            {

            // Decide which type of template is being requested.

            con1.Open();

            SqlCeCommand cmd1 = new SqlCeCommand();
            cmd1.Connection = con1;
            // The @name parameter is added once and stays on cmd1, so every later CommandText
            // given to cmd1 filters by the same template name.
            cmd1.Parameters.AddWithValue("@name", templateName);
            cmd1.CommandText = "SELECT Type from Template WHERE Name = @name";

            SqlCeDataReader rdr1 = cmd1.ExecuteReader();

            string templateType = "";
            CoverWindow cw;

            // A name with no Template row gives null before any subclass is created.
            if (rdr1.Read())
            {
                templateType = rdr1.GetString(rdr1.GetOrdinal("Type"));
            }
            else
            {
                rdr1.Close();
                return null;
            }
            rdr1.Close();

            // The comparison is exact and case-sensitive; a Type text other than these three falls
            // through to the final return of null.
            if (templateType == "type_1A")
            {
                Template1A templateToReturn = new Template1A();

                cmd1.CommandText = "SELECT * from Template WHERE Name = @name";
                rdr1 = cmd1.ExecuteReader();
                if (rdr1.Read())
                {
                    // Enum.Parse throws an ArgumentException when the stored text is not a member
                    // name, so a bad Material or Softness value ends the load with an exception
                    // rather than a default.
                    templateToReturn.mType = (TEMPLATE_TYPE)Enum.Parse(typeof(TEMPLATE_TYPE), rdr1.GetString(rdr1.GetOrdinal("Type")));
                    templateToReturn.mMaterial = (MATERIAL)Enum.Parse(typeof(MATERIAL), rdr1.GetString(rdr1.GetOrdinal("Material")));
                    templateToReturn.mSoftness = (SOFTNESS)Enum.Parse(typeof(SOFTNESS), rdr1.GetString(rdr1.GetOrdinal("Softness")));
                }
                if (!rdr1.IsClosed)
                {
                    rdr1.Close();
                }

                // The sizes are read only after the common fields, from the table that matches the
                // type.
                cmd1.CommandText = "SELECT * from Template1A WHERE Name = @name";
                rdr1 = cmd1.ExecuteReader();
                if (rdr1.Read())
                {
                    // If no Template1A row exists, the template is still returned with its enum
                    // fields set, while its name and sizes keep their default values.
                    templateToReturn.mName = rdr1.GetString(rdr1.GetOrdinal("Name"));
                    templateToReturn.mLength = rdr1.GetDouble(rdr1.GetOrdinal("Length"));
                    templateToReturn.mFrontWidth = rdr1.GetDouble(rdr1.GetOrdinal("FrontWidth"));
                    templateToReturn.mBackWidth = rdr1.GetDouble(rdr1.GetOrdinal("BackWidth"));
                    templateToReturn.mSpineWidth = rdr1.GetDouble(rdr1.GetOrdinal("SpineWidth"));
                    templateToReturn.mFrontTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontTopMargin"));
                    templateToReturn.mFrontRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontRightMargin"));
                    templateToReturn.mFrontBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontBottomMargin"));
                    templateToReturn.mFrontLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontLeftMargin"));
                    templateToReturn.mSpineTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineTopMargin"));
                    templateToReturn.mSpineRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineRightMargin"));
                    templateToReturn.mSpineBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineBottomMargin"));
                    templateToReturn.mSpineLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineLeftMargin"));
                    templateToReturn.mBackTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackTopMargin"));
                    templateToReturn.mBackRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackRightMargin"));
                    templateToReturn.mBackBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackBottomMargin"));
                    templateToReturn.mBackLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackLeftMargin"));
                }

                if (!rdr1.IsClosed)
                {
                    rdr1.Close();
                }

                return templateToReturn;
            }
            else if (templateType == "type_1B")
            {
                Template1B templateToReturn = new Template1B();

                cmd1.CommandText = "SELECT * from Template WHERE Name = @name";
                rdr1 = cmd1.ExecuteReader();
                if (rdr1.Read())
                {
                    templateToReturn.mType = (TEMPLATE_TYPE)Enum.Parse(typeof(TEMPLATE_TYPE), rdr1.GetString(rdr1.GetOrdinal("Type")));
                    templateToReturn.mMaterial = (MATERIAL)Enum.Parse(typeof(MATERIAL), rdr1.GetString(rdr1.GetOrdinal("Material")));
                    templateToReturn.mSoftness = (SOFTNESS)Enum.Parse(typeof(SOFTNESS), rdr1.GetString(rdr1.GetOrdinal("Softness")));
                }
                if (!rdr1.IsClosed)
                {
                    rdr1.Close();
                }

                cmd1.CommandText = "SELECT * from Template1B WHERE Name = @name";
                rdr1 = cmd1.ExecuteReader();
                if (rdr1.Read())
                {
                    templateToReturn.mName = rdr1.GetString(rdr1.GetOrdinal("Name"));
                    templateToReturn.mLength = rdr1.GetDouble(rdr1.GetOrdinal("Length"));
                    templateToReturn.mFrontWidth = rdr1.GetDouble(rdr1.GetOrdinal("FrontWidth"));
                    templateToReturn.mBackWidth = rdr1.GetDouble(rdr1.GetOrdinal("BackWidth"));
                    templateToReturn.mSpineWidth = rdr1.GetDouble(rdr1.GetOrdinal("SpineWidth"));
                    // The stored count is read as it stands and is not compared with the number of
                    // window rows loaded below.
                    templateToReturn.mNumberOfWindows = rdr1.GetInt32(rdr1.GetOrdinal("NumberOfWindows"));
                    templateToReturn.mFrontTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontTopMargin"));
                    templateToReturn.mFrontRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontRightMargin"));
                    templateToReturn.mFrontBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontBottomMargin"));
                    templateToReturn.mFrontLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontLeftMargin"));
                    templateToReturn.mSpineTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineTopMargin"));
                    templateToReturn.mSpineRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineRightMargin"));
                    templateToReturn.mSpineBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineBottomMargin"));
                    templateToReturn.mSpineLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("SpineLeftMargin"));
                    templateToReturn.mBackTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackTopMargin"));
                    templateToReturn.mBackRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackRightMargin"));
                    templateToReturn.mBackBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackBottomMargin"));
                    templateToReturn.mBackLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("BackLeftMargin"));
                    if (!rdr1.IsClosed)
                    {
                        rdr1.Close();
                    }
                    rdr1.Dispose();

                    // DISTINCT collapses window rows that match in every column, so two identical
                    // windows load as one.
                    cmd1.CommandText = "SELECT distinct * from windows WHERE TemplateName = @name";
                    rdr1 = cmd1.ExecuteReader();
                    // The list is created only inside this branch, so windows are loaded only when
                    // the Template1B row was found.
                    templateToReturn.mWindows = new List<CoverWindow>();
                    while (rdr1.Read())
                    {
                        // Each window row becomes a new CoverWindow added in reader order.
                        cw = new CoverWindow(null);

                        // Position and size are narrowed from double to float, while the four
                        // margins stay double.
                        cw.mXOffset = (float)rdr1.GetDouble(rdr1.GetOrdinal("XPos"));
                        cw.mYOffset = (float)rdr1.GetDouble(rdr1.GetOrdinal("YPos"));
                        cw.mWidth = (float)rdr1.GetDouble(rdr1.GetOrdinal("Width"));
                        cw.mHeight = (float)rdr1.GetDouble(rdr1.GetOrdinal("Height"));
                        cw.mLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("LeftMargin"));
                        cw.mTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("TopMargin"));
                        cw.mRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("RightMargin"));
                        cw.mBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("BottomMargin"));

                        templateToReturn.mWindows.Add(cw);
                    }
                    if (!rdr1.IsClosed)
                    {
                        rdr1.Close();
                    }
                }
                rdr1.Close();
                return templateToReturn;
            }
            else if (templateType == "type_2A")
            {
                // This kind reads only a length, front width and front margins; it has no spine,
                // back or window data.
                Template2A templateToReturn = new Template2A();

                cmd1.CommandText = "SELECT * from Template WHERE Name = @name";
                rdr1 = cmd1.ExecuteReader();
                if (rdr1.Read())
                {
                    templateToReturn.mType = (TEMPLATE_TYPE)Enum.Parse(typeof(TEMPLATE_TYPE), rdr1.GetString(rdr1.GetOrdinal("Type")));
                    templateToReturn.mMaterial = (MATERIAL)Enum.Parse(typeof(MATERIAL), rdr1.GetString(rdr1.GetOrdinal("Material")));
                    templateToReturn.mSoftness = (SOFTNESS)Enum.Parse(typeof(SOFTNESS), rdr1.GetString(rdr1.GetOrdinal("Softness")));
                }

                // The reader is closed here without the IsClosed check the other branches use.
                rdr1.Close();
                cmd1.CommandText = "SELECT * from Template2A WHERE Name = @name";
                rdr1 = cmd1.ExecuteReader();
                if (rdr1.Read())
                {
                    templateToReturn.mName = rdr1.GetString(rdr1.GetOrdinal("Name"));
                    templateToReturn.mLength = rdr1.GetDouble(rdr1.GetOrdinal("Length"));
                    templateToReturn.mFrontWidth = rdr1.GetDouble(rdr1.GetOrdinal("FrontWidth"));
                    templateToReturn.mFrontTopMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontTopMargin"));
                    templateToReturn.mFrontRightMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontRightMargin"));
                    templateToReturn.mFrontBottomMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontBottomMargin"));
                    templateToReturn.mFrontLeftMargin = rdr1.GetDouble(rdr1.GetOrdinal("FrontLeftMargin"));
                }

                if (!rdr1.IsClosed)
                {
                    rdr1.Close();
                }

                return templateToReturn;
            }

            // Reached only for an unrecognised Type value.
            return null;
            }
        }

        /// <summary>
        /// This function returns the names of either the user templates or the preset templates in the database.
        /// Used to populate user interface combo boxes with template names so that the user can select an existing template.
        /// <returns>Array of String</returns>
        /// </summary>

        public static string[] GetUserTemplateNames(bool bOnlyUserTemplates)
        {
            // Stays empty when nothing matches, so the caller gets an empty array rather than
            // null.
            List<string> templateNames = new List<string>();

            using (SqlCeConnection con1 = new SqlCeConnection(GetConnectionString()))
            {
                con1.Open();

                SqlCeCommand cmd1 = new SqlCeCommand();
                cmd1.Connection = con1;

                // True lists templates with Creator 'User' ordered by Type; false lists those with
                // Creator 'Alreza', ordered by Serial when that column exists and by Type
                // otherwise.
                if (bOnlyUserTemplates == true )
                    cmd1.CommandText = "SELECT Name from Template where Creator='User' order by Type";
                else
                {
                    // The schema check opens its own connection each time this runs, so databases
                    // with or without the Serial column both work.
                    if (isValidField("Template", "Serial"))
                        cmd1.CommandText = "SELECT Name from Template where Creator='Alreza' order by Serial";
                    else
                        cmd1.CommandText = "SELECT Name from Template where Creator='Alreza' order by Type";
                }

                

                SqlCeDataReader rdr1 = cmd1.ExecuteReader();

                while (rdr1.Read())
                {
                    // Column 0 is Name, the only column selected.
                    templateNames.Add(rdr1.GetString(0));
                }

                // Failures while closing are logged and swallowed, so the names already read are
                // still returned.
                try
                {
                    if (!rdr1.IsClosed)
                    {
                        rdr1.Close();
                    }

                    if (con1.State != System.Data.ConnectionState.Closed)
                    {
                        con1.Close();
                    }
                }
                catch (Exception ex)
                {
                    BraleZa.VeldetroLogger.Instance.AddMessageToLog(BraleZa.LogType.LOG_LEVEL_ERROR, "GetUserTemplateNames: " + ex.ToString());
                }
            }
            return templateNames.ToArray();
        }

        public static bool isValidField(string tableName, string columnName)
        {
            // Selects a constant 1 for each matching row in the schema view, so only the presence
            // of a row matters.
            string rawsql = @"SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName AND COLUMN_NAME = @columnName";

            using (SqlCeConnection cnDb = new SqlCeConnection(GetConnectionString()))
            using (SqlCeCommand cmd = cnDb.CreateCommand())
            {
                cnDb.Open();
                cmd.CommandText = rawsql;
                // Lets use parameters to be safe
                cmd.Parameters.Add(new SqlCeParameter("@tableName", System.Data.SqlDbType.NVarChar, 128)).Value = tableName;
                cmd.Parameters.Add(new SqlCeParameter("@columnName", System.Data.SqlDbType.NVarChar, 128)).Value = columnName;
                // ExecuteScalar gives null when no row matches; the result is true only when the
                // table has that column.
                object result = cmd.ExecuteScalar();
                return result != null;
            }
        }
        public static string[] GetTemplateNames()
        {
            List<string> enterpriseTemplateNames;

            using (SqlCeConnection con1 = new SqlCeConnection(GetConnectionString()))
            {
                enterpriseTemplateNames = new List<string>();

                con1.Open();

                // Sorting by creator descending puts 'User' rows before 'Alreza' rows, because 'U'
                // sorts after 'A'.
                SqlCeDataReader rdr1 = new SqlCeCommand { Connection = con1, CommandText = "SELECT Name from Template order by creator desc" }.ExecuteReader();

                while (rdr1.Read())
                {
                    enterpriseTemplateNames.Add(rdr1.GetString(0));
                }

                try
                {
                    if (!rdr1.IsClosed)
                    {
                        rdr1.Close();
                    }

                    if (con1.State != System.Data.ConnectionState.Closed)
                    {
                        con1.Close();
                    }
                }
                catch (Exception ex)
                {
                    BraleZa.VeldetroLogger.Instance.AddMessageToLog(BraleZa.LogType.LOG_LEVEL_ERROR, "GetUserTemplateNames: " + ex.ToString());
                }
            }

            return enterpriseTemplateNames.ToArray();
        }

        /// <summary>
        /// This function deletes a template, its type specific data and its windows from the database.
        /// </summary>
        public static void DeleteTemplateByName(string tmpTemplateName)
        {
            // The connection is not in a using block; it is closed only in the try block at the
            // end.
            SqlCeConnection con1 = new SqlCeConnection(GetConnectionString());
            con1.Open();

            SqlCeCommand cmd1 = new SqlCeCommand();
            cmd1.Connection = con1;
            cmd1.Parameters.AddWithValue("@name", tmpTemplateName);

            // Decide which type of template is being requested.

            cmd1.CommandText = "SELECT Type from Template WHERE Name = @name";

            SqlCeDataReader rdr1 = cmd1.ExecuteReader();

            string templateType = "";
            if (rdr1.Read())
            {
                templateType = rdr1.GetString(rdr1.GetOrdinal("Type"));
            }
            else
            {
                // An unknown name returns at once, and nothing is deleted.
                return ;
            }

            // Only the three known types have a size row deleted; any other Type value still has
            // its windows and Template row removed below.
            if (templateType == "type_1A")
            {
                cmd1.CommandText = "Delete from Template1A where Name=@name";
                cmd1.ExecuteNonQuery();

            }
            else if (templateType == "type_1B")
            {
                cmd1.CommandText = "Delete from Template1B where Name=@name";
                cmd1.ExecuteNonQuery();

            }
            else if (templateType == "type_2A")
            {
                cmd1.CommandText = "Delete from Template2A where Name=@name";
                cmd1.ExecuteNonQuery();
            }
            // Windows and type-specific rows are removed before the Template row itself.
            cmd1.CommandText = "Delete from windows where TemplateName=@name";
            cmd1.ExecuteNonQuery();

            cmd1.CommandText = "Delete from Template where Name=@name";
            cmd1.ExecuteNonQuery();

            try
            {
                if (!rdr1.IsClosed)
                {
                    rdr1.Close();
                }

                if (con1.State != System.Data.ConnectionState.Closed)
                {
                    con1.Close();
                }
            }
            catch (Exception ex)
            {
                BraleZa.VeldetroLogger.Instance.AddMessageToLog(BraleZa.LogType.LOG_LEVEL_ERROR, "GetUserTemplateNames: " + ex.ToString());
            }
        }

        public static string GetConnectionString()
        {
            // With a local application data folder L and an executing assembly whose
            // AssemblyCompanyAttribute is C, the file is L\C\Databases\Templates.sdf.
            string runningDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                           , ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute))).Company);

            string dbFile = Path.Combine(runningDirectory, @"Databases\Templates.sdf");
            // The string carries only the data source, so no password or other option is passed.
            string connectionString = "Data Source=" + dbFile;
            return connectionString;
        }

        /// <summary>
        /// Inserts a copy of each row of the table whose key column holds name, under newName.
        /// </summary>
        private static void CopyRows(SqlCeConnection con, string table, string key, string name, string newName)
        {
            SqlCeCommand read = new SqlCeCommand();
            read.Connection = con;
            // The table and key names are placed into the SQL text directly, so they must be real
            // table and column names; only the value is a parameter.
            read.CommandText = "SELECT * FROM " + table + " WHERE " + key + "=@name";
            read.Parameters.AddWithValue("@name", name);
            SqlCeDataReader rdr = read.ExecuteReader();
            while (rdr.Read())
            {
                SqlCeCommand insert = new SqlCeCommand();
                insert.Connection = con;
                string columns = "", values = "";
                // Columns and parameters are built from the reader's own schema, so the copy keeps
                // every column without naming them here.
                for (int i = 0; i < rdr.FieldCount; i++)
                {
                    columns += (i == 0 ? "" : ", ") + rdr.GetName(i);
                    values += (i == 0 ? "" : ", ") + "@p" + i;
                    // The key column takes newName and all others keep their source value; copying
                    // windows of "A" to "A (Copy 1)" changes only TemplateName in each inserted
                    // row.
                    insert.Parameters.AddWithValue("@p" + i, rdr.GetName(i) == key ? newName : rdr.GetValue(i));
                }
                insert.CommandText = "INSERT INTO " + table + " (" + columns + ") VALUES (" + values + ")";
                // One INSERT runs per source row, so a table with no matching rows inserts
                // nothing.
                insert.ExecuteNonQuery();
            }
            rdr.Close();
        }

        /// <summary>
        /// Inserts one new Template row copied from templateName under a numbered "(Copy n)" name,
        /// with the rows of its sizes and windows.
        /// If no row has that name, nothing is inserted and no message is shown.
        /// </summary>
        internal static void PasteTemplate(string templateName)
        {
            // This connection is opened below and closed only in the try block at the end.
            SqlCeConnection con1 = new SqlCeConnection(GetConnectionString());

            #region copy existing name  into new name

            con1.Open();

            // Collect the names already used by copies of this template so that the new copy gets a free number
            SqlCeCommand cmd1 = new SqlCeCommand();
            cmd1.Connection = con1;
            // The pattern matches every name that starts with templateName, which includes all of
            // its earlier copies.
            cmd1.CommandText = "SELECT NAME FROM Template WHERE NAME LIKE @pattern";
            cmd1.Parameters.AddWithValue("@pattern", templateName + "%");
            SqlCeDataReader rdr1 = cmd1.ExecuteReader();

            List<string> existingNames = new List<string>();
            while (rdr1.Read())
            {
                existingNames.Add(rdr1.GetString(rdr1.GetOrdinal("NAME")));
            }

            // The first unused number wins: with "Blue (Copy 1)" and "Blue (Copy 3)" present,
            // copyNumber stops at 2; if 1 through 9999 were all taken the loop would end at 10000.
            int copyNumber = 1;
            for (; copyNumber < 10000; copyNumber++)
            {
                if (!existingNames.Contains(templateName + " (Copy " + copyNumber + ")"))
                {
                    break;
                }
            }

            string TEMPLATE_NAME = templateName + " (Copy " + copyNumber + ")";

            #endregion

            // The pattern parameter is cleared so the next query carries only @name.
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM Template WHERE NAME=@name";
            cmd1.Parameters.AddWithValue("@name", templateName);
            rdr1 = cmd1.ExecuteReader();

            string valueCSVString = "(";
            string valueCSVStringWithValues = "(";

            // When the source row is missing the insert is skipped, so nothing changes and only
            // the cleanup below runs.
            if (rdr1.Read())
            {
                cmd1.Parameters.Clear();

                for (int i = 0; i < rdr1.FieldCount; i++)
                {
                    valueCSVString += rdr1.GetName(i);

                    // The Name column takes the new numbered name, so the copy never repeats the
                    // source key.
                    if (i == rdr1.GetOrdinal("NAME"))
                    {
                        valueCSVStringWithValues += "@p" + i;
                        cmd1.Parameters.AddWithValue("@p" + i, TEMPLATE_NAME);
                    }
                    else if (i == rdr1.GetOrdinal("Creator"))
                    {
                        // Creator is written as the literal 'User', so every copy, even of a
                        // preset, is listed by GetUserTemplateNames(true).
                        valueCSVStringWithValues += "'User'";
                    }
                    else
                    {
                        valueCSVStringWithValues += "@p" + i;
                        // Other values are sent as invariant-culture text, so a value such as 12.5
                        // keeps a dot as the separator whatever the current culture.
                        cmd1.Parameters.AddWithValue("@p" + i, ((IConvertible)rdr1.GetValue(i)).ToString(CultureInfo.InvariantCulture));
                    }

                    // A comma separates columns, and the last column closes both lists, giving
                    // "(a, b) VALUES (@p0, 'User')" for a two-column row.
                    if (i != rdr1.FieldCount - 1)
                    {
                        valueCSVString += ", ";
                        valueCSVStringWithValues += ", ";
                    }
                    else
                    {
                        valueCSVString += ")";
                        valueCSVStringWithValues += ")";
                    }
                }

                cmd1.CommandText = "INSERT INTO Template " + valueCSVString + " VALUES " + valueCSVStringWithValues;

                // Anything but one inserted row shows a message and stops before sizes and windows
                // are copied.
                if (cmd1.ExecuteNonQuery() != 1)
                {
                    System.Windows.Forms.MessageBox.Show("Failed to create new template entry.");
                    return;
                }

                // The copy takes the sizes and the windows of the original too.
                foreach (string table in new[] { "Template1A", "Template1B", "Template2A", "Windows" })
                {
                    // Each of the four tables is searched for the original name; a template has
                    // rows in only one size table, so the other size tables copy nothing, and the
                    // windows table is keyed by TemplateName instead of Name.
                    CopyRows(con1, table, table == "Windows" ? "TemplateName" : "Name", templateName, TEMPLATE_NAME);
                }
            }

            // Closing errors are logged and not rethrown, so the copy already written stays in
            // place.
            try
            {
                if (!rdr1.IsClosed)
                {
                    rdr1.Close();
                }

                if (con1.State != System.Data.ConnectionState.Closed)
                {
                    con1.Close();
                }
            }
            catch (Exception ex)
            {
                BraleZa.VeldetroLogger.Instance.AddMessageToLog(BraleZa.LogType.LOG_LEVEL_ERROR, "GetUserTemplateNames: " + ex.ToString());
            }
        }
    }
}
