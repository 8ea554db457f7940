namespace Formatic.UserInterface
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using BraleZa;

    /// <summary>
    /// MoveAction class inherits from DesignAction
    /// </summary>
    internal class MoveAction : DesignAction
    {
        /// <summary>
        /// mOldLocation
        /// </summary>
        private List<Point> mOldLocation;

        /// <summary>
        /// mElements
        /// </summary>
        private List<DesignElement> mElements;

        /// <summary>
        /// mPArea
        /// </summary>
        private PrintArea mPArea;

        /// <summary>
        /// mPAreaNewYOffset
        /// </summary>
        private int mPAreaNewYOffset;

        /// <summary>
        /// undo method
        /// </summary>
        internal override void Undo()
        {
            // Only one target is restored: the element list wins when set, and the print area is
            // used only when no elements were recorded. Each constructor leaves the other target
            // null.
            if (mElements != null)
            {
                // mOldLocation is index-aligned with mElements, since both are filled in the same
                // loop in the constructor.
                for (int e = 0; e < mElements.Count; e++)
                {
                    mElements[e].setRelXOffset(mOldLocation[e].X, false, false);
                    mElements[e].setRelYOffset(mOldLocation[e].Y, false, false);
                }
            }
            else if (mPArea != null)
            {
                // Restores the Y offset read when this action was built. Only the vertical offset
                // of a print area is recorded.
                mPArea.setRelYOffset(mPAreaNewYOffset);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveAction" /> class.
        /// </summary>
        /// <param name="tmpElements">tmp Elements</param>
        internal MoveAction(List<DesignElement> tmpElements)
        {
            mPArea = null;
            // The caller's list is copied so later changes to that list do not change what gets
            // undone. The elements themselves are shared, so positions must be read now, before
            // the move is applied.
            mElements = new List<DesignElement>();
            mOldLocation = new List<Point>();

            foreach (DesignElement e in tmpElements)
            {
                mElements.Add(e);
                mOldLocation.Add(new Point(e.getRelXOffset(), e.getRelYOffset()));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveAction" /> class.
        /// </summary>
        /// <param name="tmpPArea">tmpPArea</param>
        internal MoveAction(PrintArea tmpPArea)
        {
            mElements = null;
            mPArea = tmpPArea;
            mPAreaNewYOffset = mPArea.getRelYOffset();
        }
    }

    /// <summary>
    /// InsertAction class inherits from DesignAction
    /// </summary>
    internal class InsertAction : DesignAction
    {
        /// <summary>
        /// mElement
        /// </summary>
        private List<DesignElement> mElement;

        /// <summary>
        /// undo method
        /// </summary>
        internal override void Undo()
        {
            if (mElement != null)
            {
                foreach (DesignElement e in mElement)
                {
                    // Removing from the parent's designElements drops each inserted element from
                    // its container, whatever its index.
                    e.mParent.designElements.Remove(e);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InsertAction" /> class.
        /// </summary>
        /// <param name="tmpElement">tmpElement</param>
        internal InsertAction(List<DesignElement> tmpElement)
        {
            // The caller's list is copied, so clearing or reusing it later does not affect this
            // undo step.
            mElement = new List<DesignElement>();
            foreach (DesignElement e in tmpElement)
            {
                mElement.Add(e);
            }
        }

        internal InsertAction(DesignElement tmpElement)
        {
            mElement = new List<DesignElement>();
            mElement.Add(tmpElement);            
        }
    }

    /// <summary>
    /// Performs the task of storing undo recorder
    /// </summary>
    internal class LayerUpDownAction : DesignAction
    {
        /// <summary>
        /// layer obj
        /// </summary>
        private List<Layer> layers;

        /// <summary>
        /// layer position value
        /// </summary>
        private int layerPos;

        /// <summary>
        /// check the move layer is up or down
        /// </summary>
        private bool isUp;

        /// <summary>
        /// Indicates we want print and print for undo and redo 
        /// </summary>
        private bool isPrint;

        /// <summary>
        /// Indicates we want visible and visible for undo and redo
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Indicates we want undo or redo for layer up down or print/visible.        
        /// </summary>
        private bool printorupdown;

        /// <summary>
        /// Performs the task of undo 
        /// </summary>
        internal override void Undo()
        {
            // printorupdown picks the mode. The layer move mode uses only layerPos and isUp, and
            // the print/visibility mode uses only isPrint and isVisible.
            if (!printorupdown)
            {
                if (isUp)
                {
                    foreach (Layer e in layers)
                    {
                        // swapLayers is called once per entry in layers, always with the same
                        // pair. For example, with layerPos 3 and isUp true, positions 2 and 3 are
                        // swapped.
                        e.mParent.swapLayers(layerPos - 1, layerPos, isUp);
                    }
                }
                else
                {
                    foreach (Layer e in layers)
                    {
                        e.mParent.swapLayers(layerPos, layerPos + 1, isUp);
                    }
                }
            }
            else
            {
                foreach (Layer e in layers)
                {
                    // The constructor's print and visible values are written back as they are, so
                    // they must be the settings from before the change.
                    e.Print = isPrint;
                    e.Visible = isVisible;
                }
            }           
        }

        /// <summary>
        /// Performs the task of creating object
        /// </summary>
        /// <param name="tmplayer">layer object</param>
        /// <param name="tmpPos">layer position value</param>
        /// <param name="istmpUp">check the move layer is up or down</param>
        internal LayerUpDownAction(List<Layer> tmplayer, int tmpPos, bool istmpUp)
        {
            printorupdown = false;
            // This list is stored by reference, not copied, so later changes to it by the caller
            // change what Undo touches.
            layers = tmplayer;
            layerPos = tmpPos;
            isUp = istmpUp;
        }

        /// <summary>
        /// Performs the task of creating object
        /// </summary>         
        /// <param name="tmplayer">layer object</param>
        /// <param name="print">Indicates we want print and print for undo and redo</param>
        /// <param name="visible">Indicates we want visible and visible for undo and redo </param>
        internal LayerUpDownAction(List<Layer> tmplayer, bool print, bool visible)
        {
            printorupdown = true;
            layers = tmplayer;
            isPrint = print;
            isVisible = visible;
        }        
    }   
}
