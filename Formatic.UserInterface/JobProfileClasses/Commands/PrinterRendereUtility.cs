using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using BraleZa;

namespace Formatic.UserInterface.JobProfileClasses.Commands
{
        public class PrinterRendereUtility
        {
            /// <summary>
            /// Distinct layerIndex values of layers with content on any side, in first-seen order.
            /// The Contains check keeps an index once even when several sides hold it.
            /// </summary>
            public static List<int> getNonEmptyLayerIndices(Cover cover)
            {
                List<int> nonEmptyLayers = new List<int>();
                List<CoverSide> coverSides = cover.GetAllSides();
                foreach (CoverSide coverSide in coverSides)
                {
                    List<Layer> layers = coverSide.mLayersList;
                    // Iterate over all layers
                    foreach (Layer layer in layers)
                    {
                        // Test if the layer is blank
                        if (!layer.isEmpty() && !nonEmptyLayers.Contains(layer.layerIndex))
                            nonEmptyLayers.Add(layer.layerIndex);
                    }
                }
                return nonEmptyLayers;
            }

            /// <summary>
            /// Names from the cover's layer list. A name counts when that layer has content on at
            /// least one side.
            /// </summary>
            public static List<string> getNonEmptyLayerNames(Cover cover)
            {
                List<string> nonEmptyLayerNames = new List<string>();
                List<Layer> layers = cover.GetLayersList();
                foreach (Layer layer in layers)
                {
                    // Test if the layer is blank
                    if (!isLayerEmpty(layer.getName(), cover))
                        nonEmptyLayerNames.Add(layer.getName());
                }
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, nonEmptyLayerNames.Count + " non-empty layers found");
                return nonEmptyLayerNames;
            }

            // This function is to get all the non empty layer list 
            // for which printing if enabled. this is used to stamp the layer size on the 
            // printed cover.
            public static List<string> getNonEmptyandPrintEnableLayerNames(Cover cover)
            {
                List<string> nonEmptyLayerNames = new List<string>();
                List<Layer> layers = cover.GetLayersList();
                foreach (Layer layer in layers)
                {
                    // Test if the layer is blank
                    if (!isLayerEmptyAndPrintEnable(layer.getName(), cover))
                        nonEmptyLayerNames.Add(layer.getName());
                }
                VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, nonEmptyLayerNames.Count + " non-empty layers found");
                return nonEmptyLayerNames;
            }

            // This function checks if the layer is empty and printing is supposed 
            // to be enabled.
            private static bool isLayerEmptyAndPrintEnable(string layerName, Cover cover)
            {
                bool isEmpty = true;
                List<CoverSide> coverSides = cover.GetAllSides();
                foreach (CoverSide coverSide in coverSides)
                {
                    if (coverSide != null && coverSide.getLayerByName(layerName) != null)
                    {
                        if (!coverSide.getLayerByName(layerName).isEmpty() && coverSide.getLayerByName(layerName).Print)
                            isEmpty = false;
                    }
                }
                return isEmpty;
            }

            /// <summary>
            /// Returns false when any side holds the named layer with content. Sides that are null
            /// or lack the layer are skipped.
            /// </summary>
            private static bool isLayerEmpty(string layerName, Cover cover)
            {
                bool isEmpty = true;
                List<CoverSide> coverSides = cover.GetAllSides();
                foreach (CoverSide coverSide in coverSides)
                {
                    if (coverSide != null && coverSide.getLayerByName(layerName) != null)
                    {
                        if (!coverSide.getLayerByName(layerName).isEmpty())
                            isEmpty = false;
                    }
                }
                return isEmpty;
            }


            /// <summary>
            /// This is a comparison function. We need to compare print areas in two planes - X and Y.
            /// So we need to sort twice - once with YOffsets and once with Yoffsets. Since .NET only allows
            /// one comparison function at a time, we are defining this function to do YOffset comparisons.
            /// We can call on a List of Areas to sort them along the Y axis.
            /// </summary>
            /// <param name="pArea1">First PrintArea</param>
            /// <param name="pArea2">Second PrintArea to be compared with</param>
            /// <returns>int indicating which one is bigger</returns>
            public static int PrintAreaSortingComparison(PrintArea pArea1, PrintArea pArea2)
            {
                if (pArea1.getAbsYOffset(DEPTH_LEVEL.APA) > pArea2.getAbsYOffset(DEPTH_LEVEL.APA))
                    return 1;
                else if (pArea1.getAbsYOffset(DEPTH_LEVEL.APA) < pArea2.getAbsYOffset(DEPTH_LEVEL.APA))
                    return -1;
                else
                    return 0;
            }
        } // End of class
}
