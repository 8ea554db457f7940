using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;

#if MOBILE
using System.Windows.Forms;
#else
using Veldetro.MessageSystem;
using System.Windows.Forms;
#endif

namespace Formatic.UserInterface
{
    class Template1B : Template1A
    {
        public List<CoverWindow> mWindows = new List<CoverWindow>();
        public int mNumberOfWindows;

        public Template1B()
            : base()
        {
        }

        public Template1B(PrintJobProfile parent, System.IO.StreamReader reader)
        {
            {
                string tmpHeader = reader.ReadLine();
                if (tmpHeader.TrimStart(new char[] { '\t' }) != "Object:template1B")
                {
                    System.Exception exception = new System.Exception("Missing Template Definition header");
                    throw exception;
                }
                parent.mLineNumber++;

                if (reader.ReadLine().TrimStart(new char[] { '\t' }) != "{")
                {
                    System.Exception exception = new System.Exception("Missing expected opening brace[" + this.GetType() + "]");
                    throw exception;
                }
                parent.mLineNumber++;

                SetValues(reader.ReadLine().Split(new char[] { ',' }));
                parent.mLineNumber++;

                if (reader.ReadLine().TrimStart(new char[] { '\t' }) != "}")
                {
                    System.Exception exception = new System.Exception("Missing expected closing brace [" + this.GetType() + "]");
                    throw exception;
                }
                parent.mLineNumber++;
            }
        }

        public override
        string GetCSV()
        {
            string tmpData;

            tmpData = "template_1B\r\n";
            tmpData += "Object:template1B\r\n";
            tmpData += "{\r\n";

            tmpData += "\t" + this.mName + ",";
            tmpData += this.mType + ",";
            tmpData += this.mLength.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mFrontWidth.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mBackWidth.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mSpineHeight.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mSpineWidth.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mThickness.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mFrontTopMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mFrontRightMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mFrontBottomMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mFrontLeftMargin.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mSpineTopMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mSpineRightMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mSpineBottomMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mSpineLeftMargin.ToString(CultureInfo.InvariantCulture) + ",";
            tmpData += this.mBackTopMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mBackRightMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mBackBottomMargin.ToString(CultureInfo.InvariantCulture) + "," +
                        this.mBackLeftMargin.ToString(CultureInfo.InvariantCulture) + ",";

            tmpData += this.mNumberOfWindows + ",";
            foreach (CoverWindow window in this.mWindows)
            {
                tmpData += window.mXOffset.ToString(CultureInfo.InvariantCulture) + "," +
                            window.mYOffset.ToString(CultureInfo.InvariantCulture) + "," +
                            window.mHeight.ToString(CultureInfo.InvariantCulture) + "," +
                            window.mWidth.ToString(CultureInfo.InvariantCulture) + ",";
            }

            tmpData += this.mMaterial + ",";
            tmpData += this.mSoftness + "\r\n";
            tmpData += "}\r\n";

            return tmpData;
        }

        private void SetValues(string[] parameters)
        {
            int index = 0;

            this.mName = parameters[index++].TrimStart(new char[] { '\t' });
            TEMPLATE_TYPE tmpType = (TEMPLATE_TYPE)Enum.Parse(typeof(TEMPLATE_TYPE), parameters[index++]);
            if (tmpType == TEMPLATE_TYPE.type_1B)
                this.mType = TEMPLATE_TYPE.type_1B;
            else
            {
                MessageBox.Show("Invalid value in template for attribute Template Type: " + this.mType.ToString() + ", " + parameters[index - 1],
                    "Invalid Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            this.mLength = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mFrontWidth = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mBackWidth = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mSpineHeight = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mSpineWidth = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mThickness = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mFrontTopMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mFrontRightMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mFrontBottomMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mFrontLeftMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mSpineTopMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mSpineRightMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mSpineBottomMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mSpineLeftMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mBackTopMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mBackRightMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mBackBottomMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);
            this.mBackLeftMargin = double.Parse(parameters[index++], CultureInfo.InvariantCulture);

            this.mNumberOfWindows = int.Parse(parameters[index++]);
            for (int i = 0; i < this.mNumberOfWindows; ++i)
            {
                CoverWindow window = new CoverWindow(null);
                window.mXOffset = (float)double.Parse(parameters[index++], CultureInfo.InvariantCulture);
                window.mYOffset = (float)double.Parse(parameters[index++], CultureInfo.InvariantCulture);
                window.mHeight = (float)double.Parse(parameters[index++], CultureInfo.InvariantCulture);
                window.mWidth = (float)double.Parse(parameters[index++], CultureInfo.InvariantCulture);

                this.mWindows.Add(window);
            }

            string tmpString;
            tmpString = parameters[index++];
            if (tmpString == "CARDBOARD")
                this.mMaterial = MATERIAL.CARDBOARD;
            else if (tmpString == "LEATHER")
                this.mMaterial = MATERIAL.LEATHER;
            else if (tmpString == "PLASTIC")
                this.mMaterial = MATERIAL.PLASTIC;
            else if (tmpString == "UNKNOWN")
                this.mMaterial = MATERIAL.UNKNOWN;
            else
            {
                MessageBox.Show("Invalid value in template for attribute Material: " + this.mMaterial.ToString(),
                    "Invalid Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            tmpString = parameters[index++];
            if (tmpString == "HARD")
                this.mSoftness = SOFTNESS.HARD;
            else if (tmpString == "SOFT")
                this.mSoftness = SOFTNESS.SOFT;
            else
            {
                MessageBox.Show("Invalid value in template for attribute Softness: " + this.mSoftness.ToString(),
                    "Invalid Template", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public 
        bool SaveTemplate()
        {
            // Insert a new template into the SQLCE Db
            SqlCeConnection connection = new SqlCeConnection(Template.GetConnectionString());
            connection.Open();
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = connection;
            command.Parameters.AddWithValue("@Name", this.mName ?? string.Empty);

            // Check to see if the template has already been registered
            command.CommandText = "SELECT Name from Template where Name=@Name AND Creator='Veldetro'";
#if !MOBILE
            if (command.ExecuteReader().Read())
            {
                // Display a message that this name is registered already
                VeldetroMessageResult resultVeldetro = MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.InvalidTemplateName);
                connection.Close();
                return false;
            }
#endif

            command.CommandText = "SELECT Name from Template where Name=@Name";
            if (command.ExecuteReader().Read())
            {
#if MOBILE
                if (MessageBox.Show("Template with the specified name already exists. Would you like to update this template?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.No)
#else
                VeldetroMessageResult resultDuplicate = MessageSystemAPI.Instance.DisplayMessage(null, VeldetroMessageTypes.DuplicateTemplateName, this.mName);
                if (resultDuplicate == VeldetroMessageResult.No)
#endif
                {
                    // Close the connection and return to the caller
                    connection.Close();
                    return false;
                }
                else
                {
                    Template.DeleteTemplateByName(this.mName);
                }
            }

            // Insert the new template definition
            {
                string strColumns = "Name, Type, Material, Softness, Creator";
                string strValues = "@Name," +
                                   "'" + mType + "'," +
                                   "'" + mMaterial + "'," +
                                   "'" + mSoftness + "'," +
                                   "'User'";

                command.CommandText = "Insert into Template (" + strColumns + ") VALUES (" + strValues + ")";
                command.ExecuteNonQuery();
            }

            // Insert the template 1B values
            {
                string strColumns;
                strColumns = "Name, Length, FrontWidth, BackWidth, SpineWidth, NumberOfWindows, ";
                strColumns += "FrontTopMargin, FrontRightMargin, FrontBottomMargin, FrontLeftMargin, ";
                strColumns += "SpineTopMargin, SpineRightMargin, SpineBottomMargin, SpineLeftMargin, ";
                strColumns += "BackTopMargin, BackRightMargin, BackBottomMargin, BackLeftMargin";

                string strValues = "@Name," +
                                   "'" + this.mLength.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mFrontWidth.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mBackWidth.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mSpineWidth.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mNumberOfWindows + "'," +
                                   "'" + this.mFrontTopMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mFrontRightMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mFrontBottomMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mFrontLeftMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mSpineTopMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mSpineRightMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mSpineBottomMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mSpineLeftMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mBackTopMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mBackRightMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mBackBottomMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + this.mBackLeftMargin.ToString(CultureInfo.InvariantCulture) + "'";

                command.CommandText = "Insert into Template1B (" + strColumns + ") VALUES (" + strValues + ")";
                command.ExecuteNonQuery();
            }

            // Save the windows
            foreach (CoverWindow window in this.mWindows)
            {
                string strColumns;
                strColumns = "TemplateName, XPos, YPos, Height, Width, LeftMargin, TopMargin, RightMargin, BottomMargin";

                string strValues = "@Name," +
                                   "'" + window.mXOffset.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + window.mYOffset.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + window.mHeight.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + window.mWidth.ToString(CultureInfo.InvariantCulture) + "'";
                strValues += ", '" + window.mLeftMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + window.mTopMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + window.mRightMargin.ToString(CultureInfo.InvariantCulture) + "'," +
                                   "'" + window.mBottomMargin.ToString(CultureInfo.InvariantCulture) + "'";

                command.CommandText = "INSERT INTO Windows (" + strColumns + ") VALUES (" + strValues + ")";
                command.ExecuteNonQuery();
            }

            connection.Close();
            return true;
        }
    }
}
