/*
 * Collects a print request and turns it into either a plain static print with a copy count or a
 * batch in which data grid rows replace variable text fields in the design. For variable printing,
 * btnOK_Click calls insertSelectedDictionaryData, which fills list with zero-based row indices
 * (from CustomPrinterRequest or every grid row), reads each row through getRecordPathInfo into
 * headerLine and line, and builds one header-to-value dictionary per row in dictionaryList.
 * doMultiPrintJobs then walks each dictionary, each printable layer and each cover side. It swaps
 * variable text for row values, renders each print area to a bitmap, restores the text and hands
 * the grouped jobs to the background renderer. The fields list, headerLine, line and
 * dictionaryList carry state between these steps, and list is cleared only after doMultiPrintJobs
 * returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Formatic.UserInterface.JobProfileClasses;
using Formatic.UserInterface.JobProfileClasses.Commands;
using BraleZa;

namespace Formatic.UserInterface.UserInterface.Printing
{
    public partial class MultiPrintForm : Form
    {
        /// <summary>
        /// Owning window; every use casts it to StartUpScreen, so the form must be built with a
        /// StartUpScreen or those casts throw InvalidCastException.
        /// </summary>
        Form mainform;
        /// <summary>
        /// Tab-separated column names of the grid, refreshed by getRecordPathInfo for each record;
        /// doMultiPrintJobs refuses to run while it is null.
        /// </summary>
        string headerLine;
        /// <summary>
        /// Tab-separated fields of the most recently read grid row, with double quotes removed.
        /// </summary>
        string line;
        /// <summary>
        /// Zero-based grid row indices stored as strings, filled by CustomPrinterRequest or the
        /// "all" branch and emptied after each print run.
        /// </summary>
        ArrayList list = new ArrayList();
        /// <summary>
        /// One map per selected row from column header to cell value; doMultiPrintJobs makes one
        /// pass over the layers for each entry.
        /// </summary>
        List<Dictionary<string, string>> dictionaryList = new List<Dictionary<string, string>>();
        string[] spliter = new string[] { "\t" };

        public MultiPrintForm(Form mainform)
        {
            this.mainform = mainform;
            InitializeComponent();
        }

        /// <summary>
        /// Closes without printing and without touching list.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Offers copy counts 1 through 100 as text; the user may still type another value, which
        /// btnOK_Click checks.
        /// </summary>
        private void MultiPrintForm_Load(object sender, EventArgs e)
        {
            for (int i = 1; i <= 100; i++)
            {
                comboNCopies.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// Parses the typed row selection, where numbers count from 1 and a hyphen marks an
        /// inclusive range, and appends the matching zero-based indices to list. For "1,3, 5-12" it
        /// adds 0, 2 and 4 through 11, ten entries in all. A part that is not a number or a numeric
        /// range shows a message and stops parsing; an empty box shows a message and adds nothing.
        /// </summary>
        private void CustomPrinterRequest()
        {
            string[] temp;
            string rangeEnd = null;
            string rangeStart = null;
            int flag = 0;
            int rangeFullfilled = 0;
            string str = txtVariable.Text;

            if (str != string.Empty)
            {
                string[] parts = str.Split(',');

                // Trimming lets "1, 3" and "1,3" parse alike.
                for (int i = 0; i < parts.Length; i++)
                    parts[i] = parts[i].Trim();

                foreach (string part in parts)
                {
                    if (part.Contains("-"))
                    {
                        //break the range using stirng.split()
                        temp = part.Split('-');
                        int rowNo;
                        // Both ends must parse; rowNo is only a probe here, and the bounds are
                        // parsed again below.
                        if (!int.TryParse(temp[0], out rowNo) || !int.TryParse(temp[1], out rowNo))
                        {
                            MessageBox.Show("Pease enter the row index");
                            return;
                        }

                        // temp holds the two ends, so this loop runs twice: the first pass stores
                        // and checks the start, the second stores the end and sets rangeFullfilled
                        // so the indices are added.
                        foreach (string a in temp)
                        {
                            if (flag == 0)
                            {
                                rangeStart = temp[0];
                                // A start below 1 would give a negative index, so it is rejected
                                // before anything from this range is added.
                                if (int.Parse(rangeStart) < 1)
                                {
                                    MessageBox.Show("Please enter value greater than 0");
                                    return;
                                }
                                flag = 1;
                            }
                            else
                            {
                                rangeEnd = temp[1];
                                flag = 0;
                                rangeFullfilled = 1;
                            }
                            if (rangeFullfilled == 1)
                            {
                                // Both inclusive ends become zero-based; with "5-12" i runs from 4
                                // to 11. An end smaller than the start adds nothing.
                                for (int i = int.Parse(rangeStart) - 1; i <= int.Parse(rangeEnd) - 1; i++)
                                {
                                    //adding the range of values int o=the list
                                    list.Add(i.ToString());
                                }
                                rangeFullfilled = 0;
                            }
                        }
                    }
                    else
                    {
                       //if the value is not a range Add to the list
                        int rowNo;
                        if (!int.TryParse(part, out rowNo))
                        {
                            MessageBox.Show("Pease enter the row index");
                            return;
                        }
                        // Single rows are shifted to zero-based too, so "3" adds "2".
                        list.Add((rowNo-1).ToString());
                    }
                }
            }//end of if statement
            else
                MessageBox.Show("Pease enter the row index");
        }//end of the method

        /// <summary>
        /// For each row dictionary and each layer whose Print flag is set on the first cover side,
        /// renders every non-empty print area of that layer on every side with the row's values
        /// swapped in, then wraps the jobs made for that layer into one ProfilePrintingJob.
        /// </summary>
        private void doMultiPrintJobs()
        {
            int counter = 1;
            // Line breaks are removed and commas turned into tabs so the design text can be split
            // on the same tab separator as the grid.
            string dp = ((StartUpScreen)mainform).getDesignText().Replace("\r\n", "").Replace(",", "\t");
            string[] designFields = dp.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
            // headerLine is only set after getRecordPathInfo has read at least one grid row.
            if (headerLine == null)
            {
                MessageBox.Show("Please press show and hide and then open the database");
                return;
            }
            string[] headerValues = headerLine.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
            string pString = "";

            designFields = designFields.Where(x => !string.IsNullOrEmpty(x)).ToArray();
            int count = 0;
            int counter3 = 0;
            // Softness, template and orientation come from the design's parent and are shared by
            // every profile job built below.
            SOFTNESS softness = ((StartUpScreen)mainform).navigatorObj.mFrmDesign.mApaObj.mParent.getTemplate().mSoftness;
            Template template = ((StartUpScreen)mainform).navigatorObj.mFrmDesign.mApaObj.mParent.getTemplate();
            ORIENTATION orientation = ((StartUpScreen)mainform).navigatorObj.mFrmDesign.mApaObj.mParent.getOrientation();

            List<int> nonEmptyLayerIndex = PrinterRendereUtility.getNonEmptyLayerIndices(((StartUpScreen)mainform).navigatorObj.mFrmDesign.mApaObj);
            List<CoverSide> coverSides = ((StartUpScreen)mainform).navigatorObj.mFrmDesign.mApaObj.GetAllSides();

            if (nonEmptyLayerIndex != null)
            {
                List<ProfilePrintingJob> profJoblist = new List<ProfilePrintingJob>();
                string materialType = ((StartUpScreen)mainform).navigatorObj.mFrmDesign.mApaObj.mCoverMaterialType;
                List<PrintingJob> joblist = new List<PrintingJob>();
                // beginning stays 0 during the first row dictionary and counts up after each,
                // which tells the text loop whether to capture or reuse the placeholder.
                int beginning = 0;
                foreach (Dictionary<string, string> dictionary in dictionaryList)
                {
                    foreach (int i in nonEmptyLayerIndex)
                    {
                        // Jobs for this layer start at this index in joblist, so the later
                        // GetRange picks exactly the jobs added in this pass.
                        int beginJobIndex = joblist.Count;

                        // The Print flag is read from the first side only and decides for all
                        // sides.
                        if (coverSides[0].getLayerByIndex(i).Print)
                        {
                            // Goes up once per printed layer per row; it is divided back to a
                            // per-row figure before printing.
                            count++;

                            for (int j = 0; j < coverSides.Count(); j++)
                            {
                                if (coverSides[j].getLayerByIndex(i) != null && coverSides[j].getLayerByIndex(i).mPAreaList != null)
                                {
                                    List<PrintArea> printList = coverSides[j].getLayerByIndex(i).mPAreaList;
                                    // Sorts the layer's own area list in place, so the jobs follow
                                    // PrintAreaSortingComparison order.
                                    printList.Sort(PrinterRendereUtility.PrintAreaSortingComparison);
                                    foreach (PrintArea printArea in printList)
                                    {
                                        if (!printArea.isEmpty())
                                        {
                                            string temp = null;
                                            TextDesignElement dele = null;
                                            List<TextDesignElement> replacedElements = new List<TextDesignElement>();
                                            // Sized to the element count, so it can hold the text
                                            // of every element replaced in this area.
                                            string[] tempStringArray = new string[printArea.designElements.Count];
                                            int tempStringArrayIndex = -1;
                                            foreach (DesignElement de in printArea.designElements)
                                            {
                                                if (de is TextDesignElement && ((TextDesignElement)de).getVariable() && !string.IsNullOrEmpty(((TextDesignElement)de).getText()))
                                                {
                                                    TextDesignElement myele;
                                                    myele = (TextDesignElement)de;
                                                    dele = myele;
                                                    string str = myele.getText();
                                                    string st = str.Replace("\r\n", "");
                                                    temp = st;

                                                    // On the first row the placeholder text is stored in
                                                    // OrigionalValue; later rows look up the dictionary
                                                    // with that stored value, so the key stays the
                                                    // placeholder captured on the first row.
                                                    if (beginning == 0)
                                                    {
                                                        myele.OrigionalValue = temp;
                                                    }
                                                    else
                                                    {
                                                        temp = myele.OrigionalValue;
                                                    }
                                                    // Only elements whose placeholder matches a column
                                                    // header are replaced; the rest print their text as
                                                    // it is.
                                                    if (myele.getVariable() && dictionary.ContainsKey(temp))
                                                    {
                                                        tempStringArrayIndex++;
                                                        // The current text is kept before replacement so the
                                                        // loop after rendering can put it back.
                                                        tempStringArray[tempStringArrayIndex] = ((TextDesignElement)de).getText().Replace("\r\n", "");
                                                        replacedElements.Add(myele);
                                                        var value = dictionary[temp];

                                                        // The text line is measured before and after the
                                                        // swap, and ExtendWidth receives both widths so the
                                                        // box can grow for a longer value.
                                                        int w1 = myele.getLineWidthForMultiPrint(myele.linePosition);

                                                        myele.replaceAllText(value);

                                                        int w2 = myele.getLineWidthForMultiPrint(myele.linePosition);
                                                        myele.ExtendWidth(w1, w2);
                                                        myele.TextBoxWidthExtension = true;

                                                        // pString collects the replaced values as CSV:
                                                        // commas between values of one row and a newline
                                                        // after each row, so two rows with a1,b1 and a2,b2
                                                        // give "a1,b1\na2,b2\n".
                                                        if (string.IsNullOrEmpty(pString))
                                                        {
                                                            pString += value;
                                                        }
                                                        else if (pString[pString.Length - 1] == '\n')
                                                        {
                                                            pString += value;
                                                        }
                                                        else
                                                        {
                                                            pString = pString + "," + value;
                                                        }
                                                    }
                                                }
                                            }

                                            // Rendering happens while the row values are in place;
                                            // RevertLayoutSize then undoes the layout change
                                            // before the text itself is restored below.
                                            Bitmap tempBitmap = printArea.getPrintAreaImageForPrinting();
                                            foreach (TextDesignElement replaced in replacedElements)
                                                replaced.RevertLayoutSize();
                                            Point uLoc = printArea.getPrintAreaLocationForPrinting();

                                            // The job carries the name and height of the area's
                                            // grandparent plus that grandparent's absolute Y
                                            // offset at APA depth.
                                            int  imageOffsetInMm = printArea.mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);
                                            joblist.Add(new PrintingJob(tempBitmap, uLoc, printArea.mParent.mParent.getName(), printArea.mParent.mParent.getHeight() ,imageOffsetInMm));
                                            // Counts the jobs added for the current layer and is
                                            // reset after the profile job is built.
                                            counter3++;
                                            counter++;

                                            int counter4 = 0;

                                            // This loop walks the fields replaced above, in the
                                            // same order, so that counter4 matches each field to
                                            // its own saved text.
                                            foreach (TextDesignElement de in replacedElements)
                                            {
                                                de.replaceAllText(tempStringArray[counter4]);
                                                de.TextBoxWidthExtension = false;
                                                counter4++;
                                            }

                                        }
                                    }//end of print area loop
                                }
                            } // end of all covers  loop
                            joblist.GetRange(beginJobIndex, counter3);
                            // The profile job is named after the layer on the first side and takes
                            // only the jobs this layer produced for this row.
                            profJoblist.Add(new ProfilePrintingJob(coverSides[0].getLayerByIndex(i).getName(), materialType,
                                joblist.GetRange(beginJobIndex, counter3), softness, template, orientation));

                            counter3 = 0;

                        }
                    }//end of layers
                    // Ends the current row in the CSV text, so the next row's first value is
                    // appended without a comma.
                    pString += "\n";
                    beginning++;
                }//end of custom printing dictionary


                ((StartUpScreen)mainform).navigatorObj.mFrmDesign.updateStatus("Please wait preparing for printing");
                if (profJoblist != null && profJoblist.Count > 0)
                {
                    // The printing-in-progress flag is set before the background renderer is
                    // started.
                    ApplicationProfile.mPrintingInProgress = true;// changed for background printing
                    BackGroundPrintJobRenderer.Instance.initialize(null, (StartUpScreen)mainform);// added for background printing
                    ((StartUpScreen)mainform).navigatorObj.mFrmDesign.showControls(true);// added for background printing
                    // Turns the total into printed layers per row: 3 rows with 2 printed layers
                    // give 6, then 2. dictionaryList cannot be empty here because profJoblist is
                    // only filled inside the loop over it.
                    count = count / dictionaryList.Count;
                    // The renderer receives every profile job, the per-row layer count and the CSV
                    // text of all substituted values.
                    BackGroundPrintJobRenderer.Instance.runCSVPrintProcedure(profJoblist, count, pString);// added for background printing
                }
                ((StartUpScreen)mainform).navigatorObj.mFrmDesign.updateStatus("");
            }
            // Hides rather than closes; btnOK_Click closes the form after this returns.
            this.Hide();
        }

        /// <summary>
        /// Reads the grid header and the given row (a zero-based index as text) from the design
        /// database form into headerLine and line, removing line breaks from the header and every
        /// double quote from the row. Once line holds exactly "\n", no further rows are read and a
        /// message is shown instead.
        /// </summary>
        void getRecordPathInfo(string record)
        {
            if (this.line != "\n")
            {
                //the following line retrieve first record from datagrid and splits in its fields and then insert each field into 
                //particualr dicitionary object
                this.headerLine =((StartUpScreen)mainform).navigatorObj.mFrmDesignDatabase.GetDataGridHeader().Replace("\r\n", "");
                this.line = PutOutofQuotes(((StartUpScreen)mainform).navigatorObj.mFrmDesignDatabase.getGridData(record));
            }
            else
            {
                MessageBox.Show("Please load data in grid");
                return;
            }
        }

        /// <summary>
        /// Builds the row index list for "custom" or "all", turns each grid row into a
        /// header-to-value dictionary and then runs doMultiPrintJobs. An empty database path
        /// returns silently; a path to a missing file shows a message and prints nothing.
        /// </summary>
        private void insertSelectedDictionaryData(string selected)
        {
            string pathFetched;
            Dictionary<string, string> dictionary = null;
            //Reading the path of the Gridform.
            pathFetched = ((StartUpScreen)mainform).getdbPath();
            if (pathFetched == "")
                return;

            if (!File.Exists(pathFetched))
            {
                MessageBox.Show("The database has not been saved. please save database first.");
                return;
            }

            string value = null;
            List<string> headerList = new List<string>();
            //set flag to create headerlist once
            bool flagForHeaderList = true;

            if (selected == "custom")
                this.CustomPrinterRequest();

            // Adds one index fewer than the grid's reported row count: with "5" it adds 0 through
            // 3.
            if (selected == "all")
            {
                string rows = ((StartUpScreen)mainform).navigatorObj.mFrmDesignDatabase.getGridRowCount();
                for (int i = 0; i < int.Parse(rows)-1; i++)
                    list.Add(i.ToString());
            }

            foreach (string record in list)
            {
                getRecordPathInfo(record);
               
                // Rows read as an empty string are skipped and add no dictionary.
                if (line != string.Empty)
                {
                    // The first usable row also builds headerList, pairing header and value by
                    // position after the split drops empty entries. Keys go through
                    // Dictionary.Add, so two identical header names throw ArgumentException.
                    if (flagForHeaderList)
                    {
                        dictionary = new Dictionary<string, string>();
                        for (int j = 0; j < headerLine.Split(spliter, StringSplitOptions.RemoveEmptyEntries).Count(); j++)
                        {
                            string key = headerLine.Split(spliter, StringSplitOptions.RemoveEmptyEntries)[j];

                            headerList.Add(headerLine.Split(spliter, StringSplitOptions.RemoveEmptyEntries)[j]);
                            if (line.Split(spliter, StringSplitOptions.RemoveEmptyEntries).Length > j)
                            {
                                value = line.Split(spliter, StringSplitOptions.RemoveEmptyEntries)[j];
                                if (value != "")
                                    dictionary.Add(headerList[j % headerLine.Split(spliter, StringSplitOptions.RemoveEmptyEntries).Count()], value);
                            }
                        }
                        dictionaryList.Add(dictionary);
                        flagForHeaderList = false;
                    }
                    else
                    {
                        // value still holds the last value read from the previous row at this
                        // point.
                        if (value != "")
                        {
                            dictionary = new Dictionary<string, string>();

                            // Later rows pair fields with headerList by position; a row with fewer
                            // fields than headers simply lacks the trailing keys.
                            for (int j = 0; j < headerList.Count; j++)
                            {
                                if (line.Split(spliter, StringSplitOptions.RemoveEmptyEntries).Length > j)
                                {
                                    value = line.Split(spliter, StringSplitOptions.RemoveEmptyEntries)[j];
                                    dictionary.Add(headerList[j % headerList.Count], value);
                                }
                            }
                            dictionaryList.Add(dictionary);
                        }
                    }
                }
            }
            // Prints with every dictionary built so far, then clears list so the next request
            // starts empty.
            this.doMultiPrintJobs();
            list.Clear();
        }

        /// <summary>
        /// Removes every double quote character, so a row of "ab" tab "c" becomes ab tab c; a null
        /// value throws NullReferenceException.
        /// </summary>
        internal static string PutOutofQuotes(String value)
        {
            value = value.Replace("\"", "");
            return value.Trim('\"');
        }

        /// <summary>
        /// Returns the line at the given zero-based index of the file at the database form's path,
        /// or null when the index is past the end; the whole file is read on each call.
        /// </summary>
        public string getGridLine(int indexOfLine)
        {
            var lines = File.ReadAllLines(((StartUpScreen)mainform).navigatorObj.mFrmDesignDatabase.getDatabasePath());
            string collectionAtIndex = lines.ElementAtOrDefault(indexOfLine);
            return collectionAtIndex;
        }

        /// <summary>
        /// Same lookup as getGridLine, but reads the file at the main form's database path.
        /// </summary>
        public string getFileLine(int indexOfLine)
        {
            var lines = File.ReadAllLines(((StartUpScreen)mainform).getdbPath());
            string collectionAtIndex = lines.ElementAtOrDefault(indexOfLine);
            return collectionAtIndex;
        }

        /// <summary>
        /// Hides the form first, then runs the branch of the checked radio button; with none
        /// checked nothing is printed, and the form is closed at the end in every case.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Hide();
            if (rpvariabled.Checked)
            {
                this.insertSelectedDictionaryData("custom");
            }
            else if (rdallvariable.Checked)
            {
                this.insertSelectedDictionaryData("all");
            }
            else if (rdpstaticd.Checked)
            {
                string no = this.comboNCopies.Text;
                int ncopies = 0;
                // A copy count that is not a positive whole number prints nothing and shows no
                // message.
                if (int.TryParse(no, out ncopies) && ncopies > 0)
                {
                    try
                    {
                        ((StartUpScreen)mainform).startPrinting(ncopies);
                    }
                    catch (Exception ex)
                    {
                        // Failures from startPrinting are logged rather than shown, and the form
                        // still closes.
                        VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR, ex.ToString());
                    }
                }
            }
            this.Close();
        }

    }//end of the class
}//end of the namespace
