/*
 * Defines the 2A template, which adds a length, a front width and four front margins to the base
 * template fields, and moves it between three forms. GetCSV writes it as a braced text block. The
 * StreamReader constructor reads that same block back line by line, advancing the parent's line
 * counter. SaveTemplate stores it in a SQL Server Compact database. The field order in GetCSV must
 * match the indexes SetValues reads, so a change to one needs the same change to the other.
 */
using System;

using System.Windows.Forms;
using System.Data.SqlServerCe;

using System.IO;
using System.Globalization;

using Veldetro.MessageSystem;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Template of type 2A: a box with a front that has its own width and margins.
    /// </summary>
    class Template2A : Template
    {
        // 2A specifics
        internal double mLength = 0;

        internal double mFrontWidth = 0;
        internal double mFrontTopMargin = 0;
        internal double mFrontRightMargin = 0;
        internal double mFrontBottomMargin = 0;
        internal double mFrontLeftMargin = 0;

        /// <summary>
        /// Produces a template_2A tag line, an Object:template2A header, an opening brace, one
        /// tab-led data line of ten comma-separated fields, and a closing brace. Invariant culture
        /// keeps the decimal point a dot, so 12.5 is written as 12.5 even under a comma-decimal
        /// locale.
        /// </summary>
        public override string GetCSV()
        {
            string csvString = "template_2A\r\n";
            csvString += "Object:template2A\r\n";
            csvString += "{\r\n";

            csvString += "\t" + mName + ",";
            csvString += mType + ",";

            csvString += this.mLength.ToString(CultureInfo.InvariantCulture) + ",";
            csvString += this.mFrontWidth.ToString(CultureInfo.InvariantCulture) + ",";

            csvString += this.mFrontTopMargin.ToString(CultureInfo.InvariantCulture) + ",";
            csvString += this.mFrontRightMargin.ToString(CultureInfo.InvariantCulture) + ",";
            csvString += this.mFrontBottomMargin.ToString(CultureInfo.InvariantCulture) + ",";
            csvString += this.mFrontLeftMargin.ToString(CultureInfo.InvariantCulture)+ ",";

            csvString += mMaterial + ",";
            csvString += mSoftness + "\r\n";

            csvString += "}\r\n";
            return csvString;
        }

        public Template2A()
        {

        }

        /// <summary>
        /// The template_2A tag line must already have been read, since this reads exactly four more
        /// lines: header, opening brace, data line and closing brace. Each accepted line bumps
        /// parent.mLineNumber. Leading tabs are trimmed, so the indented form GetCSV writes is
        /// accepted.
        /// </summary>
        public Template2A(PrintJobProfile parent, StreamReader reader)
        {
            if (reader.ReadLine().TrimStart('\t') != "Object:template2A")
            {
                throw new Exception("Missing Template Definition header");
            }
            parent.mLineNumber++;

            if (reader.ReadLine().TrimStart('\t') != "{")
            {
                throw new Exception("Missing expected opening brace"+ "["+GetType()+"]");
            }
            parent.mLineNumber++;

            SetValues(reader.ReadLine().Split(','));
            parent.mLineNumber++;

            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                throw new Exception("Missing expected closing brace " + "[" + GetType() + "]");
            }
            parent.mLineNumber++;
        }

        /// <summary>
        /// Index i matches the i-th field written by GetCSV: name, type, length, front width, the
        /// top, right, bottom and left margins, material, softness. A malformed number or unknown
        /// type name throws from Double.Parse or Enum.Parse. An unrecognised material or softness
        /// only shows a warning and keeps the previous value.
        /// </summary>
        private void SetValues(string[] parameters)
        {
            mName = parameters[0].TrimStart('\t');
            TEMPLATE_TYPE type = (TEMPLATE_TYPE) Enum.Parse(typeof(TEMPLATE_TYPE), parameters[1]);
            if (type == TEMPLATE_TYPE.type_1A) { mType = TEMPLATE_TYPE.type_1A; } 
            else if (type == TEMPLATE_TYPE.type_1B) { mType = TEMPLATE_TYPE.type_1B; } 
            else if (type == TEMPLATE_TYPE.type_2A) { mType = TEMPLATE_TYPE.type_2A; } 
            else
            {
                MessageBox.Show("Invalid value in template for attribute Template Type: " + mType.ToString() + ", " + parameters[1], "Invalid Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
                      
            mLength = Double.Parse(parameters[2], CultureInfo.InvariantCulture);
            mFrontWidth = Double.Parse(parameters[3], CultureInfo.InvariantCulture);

            mFrontTopMargin = Double.Parse(parameters[4], CultureInfo.InvariantCulture);
            mFrontRightMargin = Double.Parse(parameters[5], CultureInfo.InvariantCulture);
            mFrontBottomMargin = Double.Parse(parameters[6], CultureInfo.InvariantCulture);
            mFrontLeftMargin = Double.Parse(parameters[7], CultureInfo.InvariantCulture);

            string lMaterial = parameters[8];
            if (lMaterial == MATERIAL.CARDBOARD.ToString()) { mMaterial = MATERIAL.CARDBOARD; } 
            else if (lMaterial == MATERIAL.LEATHER.ToString()) { mMaterial = MATERIAL.LEATHER; } 
            else if (lMaterial == MATERIAL.PLASTIC.ToString()) { mMaterial = MATERIAL.PLASTIC; } 
            else if (lMaterial == MATERIAL.UNKNOWN.ToString()) { mMaterial = MATERIAL.UNKNOWN; }
            else
            {
                MessageBox.Show("Invalid value in template for attribute Material: " + mMaterial.ToString(), "Invalid Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            string softness = parameters[9];
            // The early returns skip the warning below, so it appears only when the value matches
            // neither HARD nor SOFT.
            if (softness == SOFTNESS.HARD.ToString()) { mSoftness = SOFTNESS.HARD; return; }
            if (softness == SOFTNESS.SOFT.ToString()) { mSoftness = SOFTNESS.SOFT; return; }
            

            MessageBox.Show("Invalid value in template for attribute Softness: " + mSoftness.ToString(), "Invalid Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns false without writing when the name belongs to a built-in template or the user
        /// declines to overwrite. Otherwise it removes any same-named template and inserts a
        /// Template2A row, then a Template row with Creator 'User', and returns true.
        /// </summary>
        public bool SaveTemplate()
        {
            SqlCeConnection conn = new SqlCeConnection(GetConnectionString());
            
            conn.Open();
            SqlCeCommand comm = new SqlCeCommand();
            comm.Connection = conn;
            // A null name is bound as an empty string, and this one @name parameter serves all
            // four command texts set below.
            comm.Parameters.AddWithValue("@name", this.mName ?? string.Empty);

            comm.CommandText = ("SELECT Name from Template where Name=@name AND Creator='Veldetro'");
            if (comm.ExecuteReader().Read())
            {
                
                VeldetroMessageResult result = MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.UI_ERROR_TEMPLATE_NAME_USED);
                conn.Close();
                return false;
            }

            comm.CommandText = ("SELECT Name from Template where Name=@name");
            if (comm.ExecuteReader().Read())
            {
                VeldetroMessageResult result = MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.UI_ASK_OVERWRITE_TEMPLATE, this.mName);
                if (result == VeldetroMessageResult.NO)
                {
                    conn.Close();
                    return false;
                }
                // Removes the existing template of that name before the inserts below add it
                // again.
                Template.DeleteTemplateByName(this.mName);
            }

            //Box
            String attributeNames;
            String attributeValues;
            
            attributeNames = "Name, Length, FrontWidth, ";
            attributeNames += "FrontTopMargin, FrontRightMargin, FrontBottomMargin, FrontLeftMargin";
            // Dimensions are embedded as quoted invariant-culture text such as '12.5', in the same
            // column order as attributeNames.
            attributeValues = "@name,'" + this.mLength.ToString(CultureInfo.InvariantCulture) + "','" + this.mFrontWidth.ToString(CultureInfo.InvariantCulture) + "','";

            attributeValues += this.mFrontTopMargin.ToString(CultureInfo.InvariantCulture) + "','" + this.mFrontRightMargin.ToString(CultureInfo.InvariantCulture) + "','" + this.mFrontBottomMargin.ToString(CultureInfo.InvariantCulture) + "','" + this.mFrontLeftMargin.ToString(CultureInfo.InvariantCulture) + "'";
            
            comm.CommandText = ("INSERT INTO Template2A ("+ attributeNames + ") VALUES ("+ attributeValues + ")");
            
            comm.ExecuteNonQuery();

            //Template
            attributeNames = "Name, Type, Material, Softness, Creator";
            attributeValues = "@name,'" + this.mType + "','" + this.mMaterial + "','" + this.mSoftness + "','User'";

            comm.CommandText = ("INSERT INTO Template (" + attributeNames + ") VALUES (" + attributeValues + ")");
            comm.ExecuteNonQuery();

            conn.Close();
            return true;
        }

    }

    
}
