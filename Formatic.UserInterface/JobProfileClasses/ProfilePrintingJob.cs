/*
 * Groups the PrintingJob list for one layer with that layer's name, material, softness, template
 * and orientation. Everything is set in the constructor. The five descriptive values are read
 * through get-only properties, while PrintingJobs is a public field that callers can read or
 * replace.
 */
using System;
using System.Collections.Generic;

namespace Formatic.UserInterface.JobProfileClasses
{
    public class ProfilePrintingJob
    {
        private String LayerName;
        private String Material;
        private SOFTNESS _SOFTNESS;
        private Template template;
        private ORIENTATION orientation;

        public List<PrintingJob> PrintingJobs;

        public ProfilePrintingJob(String layerName, String material, List<PrintingJob> printingJobs, SOFTNESS sOFTNESS, Template _template, ORIENTATION _orientation)
        {
            this.LayerName = layerName;
            this.Material = material;
            // Stores the caller's list reference, so later changes the caller makes to that list
            // show up here.
            this.PrintingJobs = printingJobs;
            this._SOFTNESS = sOFTNESS;
            this.template = _template;
            this.orientation = _orientation;
        }

        public String getLayerName
        {
            get { return this.LayerName; }
        }

        public String getMaterial
        {
            get { return this.Material; }
        }

        public SOFTNESS getSOFTNESS
        {
            get { return this._SOFTNESS; }
        }

        public Template getTemplate
        {
            get { return this.template; }
        }

        public ORIENTATION getOrientation
        {
            get { return this.orientation; }
        }
    }
}
