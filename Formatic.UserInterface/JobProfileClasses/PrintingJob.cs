/*
 * Holds one print unit: a bitmap, where its print area sits, a slide name, and a cover height and
 * vertical offset. All five values are set once in the constructor and exposed through getter
 * methods, with no setters.
 */
using System;
using System.Drawing;

namespace Formatic.UserInterface.JobProfileClasses
{
    public class PrintingJob
    {
        private Bitmap image;
        private Point pAreaLocation;
        private String mSlidName;
        private int coverHeight;
        private int coverOffsetY;

        /// <summary>
        /// Stores the arguments as given without checking them, so a null image or name is kept and
        /// returned unchanged by the getters.
        /// </summary>
        public PrintingJob(Bitmap image, Point pAreaLocation, String slideName, int height, int coverOffsety) {
            this.image = image; this.pAreaLocation = pAreaLocation; this.mSlidName = slideName;
            this.coverHeight = height; coverOffsetY = coverOffsety;
        }

        public Bitmap getImage()
        {
            return this.image;
        }

        public Point getPrintAreaLocationForPrinting()
        {
            return pAreaLocation;
        }

        public String getSlideName()
        {
            return this.mSlidName;
        }

        public int getCoverHeight()
        {
            return coverHeight;
        }

        public int getCoverOffset()
        {
            return coverOffsetY;
        }

    }
}
