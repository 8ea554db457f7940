/*
 * Undo records for layer additions in the designer. DesignAction fixes the Undo contract.
 * AddLayerAction keeps the affected layers, an index and the previously selected layer name. Its
 * Undo either deletes the entry at that index from each layer's parent list or asks each parent to
 * restore the saved name at that index.
 */
using System.Collections.Generic;

namespace Formatic.UserInterface
{
    abstract class DesignAction
    {
        abstract internal void Undo();
        //abstract literally allows you to create a methods that all subclasses of a particular class must contain
    }

    class AddLayerAction : DesignAction
    {
        string mPreviouslySelectedLayerName;
        int layerInd;
        List<Layer> layers;
        internal override void Undo()
        {
            // A null or empty saved name picks removal: the entry at layerInd is taken out of each
            // layer's parent list instead of being restored.
            if (string.IsNullOrEmpty(mPreviouslySelectedLayerName))
            { // this is the first layer we're remvoing
                foreach (Layer tmpLayer in layers)
                {
                    tmpLayer.mParent.mLayersList.RemoveAt(layerInd);
                }
            }

            else
            foreach(Layer tmpLayer in layers)
            {
                tmpLayer.mParent.updateLayer(mPreviouslySelectedLayerName, layerInd);
            }
        }
        
        internal AddLayerAction(List<Layer> tmplayer, int indexOfLayer, string tmpPreviousSelectedLayer)
        {
            // Only the list reference is stored, so later changes to the caller's list change what
            // Undo walks.
            layers = tmplayer;
            layerInd = indexOfLayer;
            mPreviouslySelectedLayerName = tmpPreviousSelectedLayer;
        }

        internal string GetPreviousSelectedLayerName()
        {
            return mPreviouslySelectedLayerName;
        }
    }


}
