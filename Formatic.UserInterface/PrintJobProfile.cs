/*
 * Reads and writes a print job design as text. The first three lines are a version header, an
 * orientation name and a template name. After them, the template and a matching cover parse the
 * rest of the same reader. Load failures set mOpenFailed and show a message box rather than
 * throwing. A profile built empty must be given a template and an orientation, then a cover from
 * createAvailablePrintArea, before it is written out.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
using BraleZa;


namespace Formatic.UserInterface
{
  public  class PrintJobProfile
    {
      private ORIENTATION mSelectedOrientation;
      private Template mSelectedTemplate;
      /// <summary>
      /// Holds a DoubleSidedCover for templates 1A and 1B and a SingleSidedCover for 2A. Its output
      /// follows the template's in getCSV.
      /// </summary>
      public Cover mApaObj;
      /// <summary>
      /// Counts the lines read by the constructor's own ReadLine calls, ending at 4 after the three
      /// header lines. It is used only in the error text.
      /// </summary>
      public int mLineNumber;
      public bool mOpenFailed;
      public float mZoomRatio;

      /// <summary>
      /// Stays 0 when the profile is built empty or when a file is rejected before its version is
      /// stored.
      /// </summary>
      public double designVersionNumber;

      /// <summary>
      /// The first three lines are consumed in order, then the template and the cover continue from
      /// the same reader position. The template must therefore be read before the cover.
      /// </summary>
      public PrintJobProfile(StreamReader reader)
      {
          mLineNumber = 1;
          try
          {
              string strStringToRead;

              string str = reader.ReadLine().ToString();
              string[] strList = str.Split(':');

              if (strList[0] != "#UPFVERSION")
              {
                  // A wrong header returns here without the file contents being logged, unlike a
                  // parse error.
                  MessageBox.Show("The file is either corrupted or belongs to a very old version of UniFoilPrinter PC Tool software.");
                  mOpenFailed = true;
                  return;
              }

              System.Globalization.NumberFormatInfo nfi = System.Globalization.NumberFormatInfo.InvariantInfo;
              // Commas become dots before an invariant-culture parse, so a header written as "1,2"
              // reads as 1.2 on any locale.
              double versionNumber = Double.Parse(strList[1].Replace(',', '.'), nfi);

              // Files above 1.3 are rejected; getCSV always writes version 1.3.
              if (versionNumber > 1.3)
              {
                  MessageBox.Show("The file belongs to a newer version of UniFoilPrinter PC Tool software. Please update PC Tool software to be able to use the file.");
                  mOpenFailed = true;
                  return;
              }

              designVersionNumber = versionNumber;

              mLineNumber++;

              mSelectedOrientation = (ORIENTATION)Enum.Parse(typeof(ORIENTATION), reader.ReadLine());

              mLineNumber++;

              strStringToRead = reader.ReadLine();

              mLineNumber++;

              if (strStringToRead == "template_1A")
              {
                  mSelectedTemplate = new Template1A(this, reader);

                  // The shared font replacement list is cleared before and after the cover is
                  // read, so replacements from one file never carry into another load.
                  TextDesignElement.mFontReplacementList.Clear();
                  mApaObj = new DoubleSidedCover(this, reader);
                  TextDesignElement.mFontReplacementList.Clear();
                  mOpenFailed = false;
              }
              else if (strStringToRead == "template_1B")
              {
                  mSelectedTemplate = new Template1B(this, reader);

                  TextDesignElement.mFontReplacementList.Clear();
                  mApaObj = new DoubleSidedCover(this, reader);
                  TextDesignElement.mFontReplacementList.Clear();
                  mOpenFailed = false;
              }
              else if (strStringToRead == "template_2A")
              {
                  mSelectedTemplate = new Template2A(this, reader);
                  TextDesignElement.mFontReplacementList.Clear();
                  mApaObj = new SingleSidedCover(this, reader);
                  mOpenFailed = false;
                  TextDesignElement.mFontReplacementList.Clear();
              }
              else
              {
                  // Any name other than the three known ones ends the load through the catch, with
                  // no template or cover built.
                  throw new FormatException("Unknown template '" + strStringToRead + "'");
              }
          }
          catch (Exception expt)
          {
              // Failures from here, including those thrown inside the template or cover
              // constructors, are shown and logged instead of propagating.
              MessageBox.Show("The design file is corrupt. Error during parsing at line " + mLineNumber + ": " + expt.Message);

              VeldetroLogger.Instance.AddMessageToLog(LogType.LOG_ERROR, "The design file is corrupt. Error during parsing at line " + mLineNumber + ": " + expt.Message);

              // Rewind and drop the reader's buffered text so ReadToEnd logs the whole file from
              // the start, not just what follows the buffered position.
              reader.BaseStream.Seek(0, SeekOrigin.Begin);
              reader.DiscardBufferedData();

              VeldetroLogger.Instance.AddMessageToLog(LogType.LOG_ERROR, reader.ReadToEnd());

              mOpenFailed = true;
          }


      }

      /// <summary>
      /// With file null, the returned string holds the header, template and cover text. With a
      /// writer, the cover receives the same writer and the result is only what the cover returns.
      /// Version 1.3 is the highest the constructor accepts, so saved files load again.
      /// </summary>
      public string getCSV(StreamWriter file)
      {
          string str = "#UPFVERSION:1.3\r\n";
          str += mSelectedOrientation.ToString();
          str += "\r\n";
          str += mSelectedTemplate.GetCSV();

          // With a writer, the header is written and flushed before the cover writes its own part,
          // and an empty string is returned.
          if (file != null)
          {
              file.Write(str);
              file.Flush();
              str = string.Empty;
          }

          str += mApaObj.GetCSV(file);
          return str;
      }

      /// <summary>
      /// The template and cover start null.
      /// </summary>
      public PrintJobProfile()
      {
          mSelectedOrientation = ORIENTATION.OR_VERTICALSPINE;
          mSelectedTemplate = null;
      }

      public void setTemplate(Template tmpSelectedTemplate)
      {
          mSelectedTemplate = tmpSelectedTemplate;
      }

      public void setOrientation(ORIENTATION tmpSelectedOrientation)
      {
          mSelectedOrientation = tmpSelectedOrientation;
      }

      /// <summary>
      /// Calling this again replaces the existing cover with a new one.
      /// </summary>
      public bool createAvailablePrintArea()
      {
          // A cover is built only when both a template and an orientation are set and the template
          // type is known; otherwise false.
          if (mSelectedTemplate != null && mSelectedOrientation != ORIENTATION.OR_NONE)
          {
              if (mSelectedTemplate.mType == TEMPLATE_TYPE.type_1A)
              {
                  mApaObj = new DoubleSidedCover(this);
                  return true;
              }
              else if (mSelectedTemplate.mType == TEMPLATE_TYPE.type_1B)
              {
                  mApaObj = new DoubleSidedCover(this);
                  return true;
              }
              else if (mSelectedTemplate.mType == TEMPLATE_TYPE.type_2A)
              {
                  mApaObj = new SingleSidedCover(this);
                  return true;
              }
          }

          return false;
      }

      public double getVersionNumber()
      {
          return designVersionNumber;
      }

      public Template getTemplate()
      {
          return mSelectedTemplate;
      }

      public ORIENTATION getOrientation()
      {
          return mSelectedOrientation;
      }
    }
}
