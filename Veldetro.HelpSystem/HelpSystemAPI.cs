/*
 * Builds paths to help pages and fills WinForms tree views from a contents file and an index file
 * kept in the Help folder under the program's base directory. A topic value goes through GetTopic
 * to a page name, and GetHelpPath joins that name to the folder. GetToc and GetIndex read their
 * file line by line and match list, item, name, value and object-end tags, tracking the current
 * parent and item nodes as they go. Each contents node's Tag holds its page path, which
 * GetHelpTopic turns into a full path. Each index node's Tag holds a separate node listing its
 * target pages, which GetHelpIndex reads, so GetIndex must fill the index tree before GetHelpIndex
 * is called.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Veldetro.HelpSystem
{
    #region HELP TOPICS ENUM

    /// <summary>
    /// Topic ids that callers pass to GetHelpPath; GetTopic turns each one into a page name, and
    /// Welcome has no case of its own, so it falls through to the Title page.
    /// </summary>
    public enum VeldetroHelpTopic
    {
        UHT_TOC = 0,                    //Brings user to Table of Contents Tab

        UHT_PCTOOL              = 1,    //PC Tool Association
        UHT_INTRO_PCTOOL        = 2,
        UHT_INSTALL_PCTOOL      = 3,
        UHT_LAUNCH_PCTOOL       = 4,

        UHT_CREATEDESIGN        = 5,    //Design Creation Association
        UHT_OBJORIENTATION      = 6,
        UHT_PARTSPRINTOBJ       = 7,
        UHT_PRINTAREAS          = 8,
        UHT_PRINTMARGINS        = 9,
        UHT_DESIGNTOOLBAR       = 10,
        UHT_SAVEDESIGN          = 11,
        UHT_INSERTTEXTIMAGE     = 12,
        UHT_SELECTMOVEALIGN     = 13,
        UHT_ROTATEELEMENTS      = 14,
        UHT_FOILCOLORLAYERS     = 15,
        UHT_RULERANDGUIDELINES  = 16,
        UHT_DESIGNZOOM          = 17,
        UHT_OPENDESIGN          = 18,
        UHT_PRINTDESIGN         = 19,

        UHT_TOOLS               = 20,   //Tools Association
        UHT_TOOLSSETTINGS       = 21,
        UHT_TOOLSUPDATES        = 22,
        UHT_TOOLSSVC            = 23,
        UHT_TOOLSCALIBRATE      = 24,
        UHT_TOOLSNEWTEMPLATE    = 25,
        UHT_TOOLSMGTTEMPLATE    = 26,

        UHT_GETHELP             = 27,   //Help Association

        UHT_UNINSTALL_PCTOOL        = 28,   //Uninstallation
        UHT_UNINSTALL_STARTMENU     = 29,
        UHT_UNINTSALL_CTRLPANEL     = 30,
        UHT_UNINSTALL_SETUP         = 31,

        UHT_FAQ                 = 32,   //FAQs

        UHT_TROUBLESHOOT        = 33,   //Trouble Shooting

        UHT_APPENDICES              = 34,   //Appendices
        UHT_KBDSHORTCUTS            = 35,
        UHT_SUPPORTTEMPLDIMENSIONS  = 36,
        UHT_1A1B                    = 37,
        UHT_PRINTATTRIBMATERIAL     = 38,
        UHT_DEFAULTTEMPLATESPECS    = 39,
        UHT_FACTORYSETSTEELBOOKS    = 40,

        Welcome                     = 41,   //First page of the help tab: the guide's Title page
    };

    #endregion  //HELP TOPICS ENUM
    /// <summary>
    /// Builds links to the user guide's pages and fills tree views from the guide's .hhc contents
    /// file and .hhk index file, all in the Help folder under the program directory.
    /// </summary>
    public class HelpSystemAPI
    {        
        #region CONSTANTS
        /// <summary>
        /// Empty, so every built path starts directly with HelpBasePath.
        /// </summary>
        private string HelpPathPrefix = @"";

        /// <summary>
        /// Ends in a backslash, so a joined name such as "HelpFiles\Faq.htm" lands inside the Help
        /// folder; GetToc and GetIndex also join their file names to this folder.
        /// </summary>
        private string HelpBasePath = (AppDomain.CurrentDomain.BaseDirectory + @"Help\");

        /// <summary>
        /// Empty, so it adds nothing between the folder and the page name.
        /// </summary>
        private string HelpFileName = "";
        /// <summary>
        /// Read by GetToc, which checks that the file exists before reading it.
        /// </summary>
        private string TocFileName = "UnbindHelp_TOC.hhc";
        /// <summary>
        /// Read by GetIndex, which makes no existence check, so a missing file makes
        /// File.ReadAllLines throw FileNotFoundException.
        /// </summary>
        private string IndexFileName = "VeldetroHelp_Index.hhk";

        private string HelpPathSuffix = @"";

        //Parsing tags for toc and index files.
        private string StartHead = @"<UL>";
        private string StartItem = @"<LI>";
        /// <summary>
        /// Tag lines are matched with StartsWith on the trimmed line, and the value is taken as the
        /// fourth piece after splitting on double quotes: `&lt;param name="Name" value="Tools"&gt;`
        /// splits into `&lt;param name=`, `Name`, ` value=`, `Tools`, `&gt;`, so index 3 gives
        /// "Tools".
        /// </summary>
        private string ItemName = @"<param name=""Name""";
        private string ItemValue = @"<param name=""Local""";
        /// <summary>
        /// A See Also value names another index keyword, not a page.
        /// </summary>
        private string ItemValue2 = @"<param name=""See Also""";
        /// <summary>
        /// Compared against the whole trimmed line, so it matches only when the tag stands alone;
        /// only GetIndex uses it.
        /// </summary>
        private string EndEntry = @"</OBJECT>";
        private string EndHead = @"</UL>";
        #endregion
        #region MEMBER VARIABLES
        /// <summary>
        /// Set on the first read of Instance and never cleared.
        /// </summary>
        static HelpSystemAPI UHS_Instance = null;
        #endregion
        #region GETTERS

        /// <summary>
        /// Creates the object on first read and then returns that same object; every field is only
        /// read after construction, so callers share no changing state through it.
        /// </summary>
        public static HelpSystemAPI  Instance
        {
            get
            {
                if( UHS_Instance == null )
                {
                    UHS_Instance = new HelpSystemAPI();
                }
                return UHS_Instance;
            }
        }

        #endregion

        #region PUBLIC METHODS

        public string GetHelpPath(VeldetroHelpTopic Topic)
        {
            // For UHT_FAQ this gives "<program folder>\Help\HelpFiles\Faq.htm".
            return (HelpPathPrefix+HelpBasePath+HelpFileName+HelpPathSuffix+GetTopic(Topic));
        }

        /// <summary>
        /// The node's Tag is the Local value GetToc stored, for example "HelpFiles\Tools.htm"; a
        /// null Tag adds nothing, so the result is the bare Help folder path.
        /// </summary>
        public string GetHelpTopic(TreeNode tocNode)
        {
            if (tocNode == null) { throw new NullReferenceException(); }
            return (HelpPathPrefix + HelpBasePath + HelpFileName + HelpPathSuffix + tocNode.Tag );
        }

        /// <summary>
        /// Expects the selected node's Tag to be the target-holder node that GetIndex stored.
        /// Returns a full page path only when the holder has one child whose Tag is a page; in
        /// every other case it returns null and changes one of the two views instead.
        /// </summary>
        public string GetHelpIndex(ref TreeView indexControl,ref TreeView indexSubControl  )
        {
            // All three checks run before the selected node is read, so a missing control or
            // selection throws NullReferenceException rather than failing partway.
            if (indexControl == null || indexControl.SelectedNode == null || indexSubControl == null)
            { throw new NullReferenceException(); }
            string rV = null;
            TreeNode node = (TreeNode)indexControl.SelectedNode.Tag;
            if (node.Nodes.Count == 1)
            {
                // Local values begin with "HelpFiles\", while See Also values are keyword names,
                // so this prefix decides between opening a page and jumping to another keyword.
                if (node.Nodes[0].Tag.ToString().StartsWith("HelpFiles\\"))
                {
                  rV= HelpPathPrefix + HelpBasePath + HelpFileName + HelpPathSuffix + node.Nodes[0].Tag.ToString();
                }
                else
                {
                    //The node is pointing to the right side index node.
                    foreach (TreeNode rightNode in indexControl.Nodes)
                    {
                        // Only top-level nodes of indexControl are searched, and the keyword's
                        // text must equal the See Also value under String.CompareTo; if none
                        // matches, nothing changes and null is returned.
                        if (rightNode.Text.CompareTo(node.Nodes[0].Tag.ToString()) == 0)
                        {
                            // Moving the selection is the whole effect of a See Also target, and
                            // the method still returns null.
                            indexControl.SelectedNode = rightNode;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Several targets are listed in the second view for the user to pick from; a
                // holder with no children also lands here and leaves that view empty.
                indexSubControl.Nodes.Clear();
                foreach (TreeNode subIndex in node.Nodes)
                {
                    indexSubControl.Nodes.Add(subIndex);
                }
            }
            return rV;
        }

        /// <summary>
        /// A missing contents file shows a message box and leaves the tree unchanged.
        /// </summary>
        public void GetToc(ref TreeView tocControl)
        {
            if (tocControl == null) { throw new NullReferenceException(); }
            if (!File.Exists(HelpBasePath + TocFileName))
            {
                System.Windows.Forms.MessageBox.Show("File not found");
                return;
            }
            string[] lines = File.ReadAllLines(HelpBasePath + TocFileName);
            // rootNode is the current parent and selectedNode the item being built under it;
            // selectedNode is null while the current heading itself is being named.
            TreeNode rootNode = null, selectedNode = null;

            foreach (string line in lines)
            {
                //UL is start/end of a block. LI any new entry.
                if (line.Trim().CompareTo(StartHead) == 0)
                {
                    // A nested list makes the item read just before it the new parent. At the
                    // first nested list after a heading, selectedNode is still null, so the
                    // heading stays the parent; a list opening before any heading changes nothing.
                    if (rootNode != null && selectedNode != null)
                    {
                        rootNode = selectedNode;
                    }
                    selectedNode = null;
                }
                //<LI is a new tree leaf entry
                else if (line.Trim().StartsWith(StartItem))
                {
                    // With no parent, the entry is a top-level heading; after the last closing
                    // list, rootNode has climbed back to null, so the next entry starts a new
                    // heading.
                    if (rootNode == null)
                    {
                        //Found first header  
                        rootNode = new TreeNode();
                        selectedNode = null;
                    }
                    else
                    {
                        //New item
                        selectedNode = new TreeNode();
                    }
                }
                else if (line.Trim().StartsWith(ItemName))
                {
                    // A null item means the name belongs to the heading; a name line with fewer
                    // than three double quotes makes the index 3 lookup throw
                    // IndexOutOfRangeException.
                    if (selectedNode == null)
                    {
                        //Found new item name.
                        rootNode.Text = line.Trim().Split('"')[3];
                    }
                    else
                    {
                        selectedNode.Text = line.Trim().Split('"')[3];
                    }
                }
                else if (line.Trim().StartsWith(ItemValue))
                {

                    // A heading joins the tree only when its Local line is read, so a heading with
                    // no Local value is never shown.
                    if (selectedNode == null)
                    {
                        //Found the file name.
                        rootNode.Tag = line.Trim().Split('"')[3];
                        tocControl.Nodes.Add(rootNode);
                    }
                    else
                    {
                        selectedNode.Tag = line.Trim().Split('"')[3];
                        // Items join their parent on their Local line, so an item without one is
                        // dropped.
                        rootNode.Nodes.Add(selectedNode);
                    }
                }
                else if (line.Trim().CompareTo(EndHead) == 0)
                {
                    if (rootNode != null)
                    {
                        // A top-level heading has no parent, so closing its list sets rootNode to
                        // null.
                        rootNode = rootNode.Parent;
                    }
                }
            }

        }

        /// <summary>
        /// Each keyword node's Tag holds a separate node whose children are its targets: child text
        /// comes from the entry's second and later Name lines, and child Tag from a Local or See
        /// Also line. Sub-keywords become children of their keyword.
        /// </summary>
        public void GetIndex(ref TreeView indexControl)
        {
            if (indexControl == null) { throw new NullReferenceException(); }
            string[] lines = File.ReadAllLines(HelpBasePath + IndexFileName);
            // selectedNode is the keyword being built at the current level, childNode the
            // sub-keyword being built or the last top-level keyword finished, rootNode the parent
            // to return to, indexEntry the target holder for the current entry, and entryItem the
            // current target.
            TreeNode rootNode = null, selectedNode = null, childNode = null, indexEntry = null, entryItem = null;
            // 0 outside an entry, 1 after its item tag, 2 once the keyword is named; so only the
            // first Name line of an entry names the keyword.
            int nodeCount = 0;
            foreach (string line in lines)
            {
                //UL is start/end of a block. LI any new entry.
                if (line.Trim().CompareTo(StartHead) == 0)
                {
                    // On a nested list, the keyword just finished, kept in childNode, becomes the
                    // parent for the entries that follow.
                    rootNode = selectedNode;
                    selectedNode = childNode;
                    childNode = null;
                }
                else if (line.Trim().StartsWith(StartItem))
                {
                    // No current keyword means this entry is top-level; otherwise it is a
                    // sub-keyword of selectedNode.
                    if (selectedNode == null)
                    {
                        selectedNode = new TreeNode();
                        childNode = null;
                    }
                    else
                    {
                        childNode = new TreeNode();
                    }
                    // Each entry gets a new target holder, so targets never carry over between
                    // entries.
                    indexEntry = new TreeNode();
                    nodeCount++;
                }
                else if (line.Trim().StartsWith(ItemName))
                {
                    if (childNode == null)
                    {
                        if (nodeCount == 1)
                        {
                            selectedNode.Text = line.Trim().Split('"')[3];
                            indexEntry.Text = selectedNode.Text;
                            nodeCount++;
                        }
                        else
                        {
                            // Later Name lines start a target node, which its Local or See Also
                            // line completes and files.
                            entryItem = new TreeNode(line.Trim().Split('"')[3]);
                        }
                    }
                    else
                    {
                        
                        if (nodeCount == 1)
                        {
                            childNode.Text = line.Trim().Split('"')[3];
                            nodeCount++;
                        }
                        else
                        {
                            entryItem = new TreeNode(line.Trim().Split('"')[3]);
                        }
                    }
                }
                else if (line.Trim().StartsWith(ItemValue))
                {
                    // The target joins the holder only when its value line is read, so a Name with
                    // no value line adds no target.
                    entryItem.Tag = line.Trim().Split('"')[3];
                    indexEntry.Nodes.Add(entryItem);
                }
                //Tag See Also in effect.
                else if (line.Trim().StartsWith(ItemValue2))
                {
                    entryItem.Tag = line.Trim().Split('"')[3];
                    indexEntry.Nodes.Add(entryItem);
                }
                else if (line.Trim().CompareTo(EndEntry) == 0)
                {
                    //Add node to right side view.
                    if (childNode == null && selectedNode != null)
                    {
                        // A finished top-level keyword goes straight into the tree. It is kept in
                        // childNode so a following nested list can take it as parent, and
                        // selectedNode falls back to rootNode, which is null at the top level, so
                        // the next entry starts a new keyword.
                        selectedNode.Tag = indexEntry;
                        indexControl.Nodes.Add(selectedNode);
                        childNode = selectedNode;
                        selectedNode = rootNode;
                    }
                    else if (childNode != null)
                    {
                        // A finished sub-keyword is added under its parent keyword, not to the
                        // tree's top level.
                        childNode.Tag = indexEntry;
                        selectedNode.Nodes.Add(childNode);
                    }
                    // rootNode tracks the parent of the current keyword, so a closing list knows
                    // where to climb back to.
                    if (selectedNode != null)
                    { rootNode = selectedNode.Parent; }
                    // Resetting here makes the next entry's first Name line name its keyword.
                    nodeCount = 0;

                }
                //Point to next entry
                else if (line.Trim().CompareTo(EndHead) == 0)
                {
                    // Closing a list returns to the parent level and clears childNode, so the next
                    // entry is built at that level.
                    selectedNode = rootNode;
                    if (selectedNode != null)
                    { rootNode = selectedNode.Parent; }
                    childNode = null;
                }

            }
        }

        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Maps a topic to its page path in the Help folder, for example UHT_TOOLS gives
        /// "HelpFiles\Tools.htm".
        /// </summary>
        private string GetTopic(VeldetroHelpTopic Topic)
        {
            // Every result starts in the HelpFiles subfolder of the Help folder.
            string rV = @"HelpFiles\";
            switch (Topic)
            {
                case VeldetroHelpTopic.UHT_TOC:
                    rV += @"Toc";
                    break;

                case VeldetroHelpTopic.UHT_PCTOOL:
                    rV += @"UniPrinterPCTool";
                    break;
                case VeldetroHelpTopic.UHT_INTRO_PCTOOL:
                    rV += @"Intro_PCTool";
                    break;
                case VeldetroHelpTopic.UHT_INSTALL_PCTOOL:
                    rV += @"Install_PCTool";
                    break;
                case VeldetroHelpTopic.UHT_LAUNCH_PCTOOL:
                    rV += @"LaunchApp";
                    break;

                case VeldetroHelpTopic.UHT_CREATEDESIGN:
                    rV += @"CreateNewDesign";
                    break;
                case VeldetroHelpTopic.UHT_OBJORIENTATION:
                    rV += @"ObjectOrientation";
                    break;
                case VeldetroHelpTopic.UHT_PARTSPRINTOBJ:
                    rV += @"PartsPrintObject";
                    break;
                case VeldetroHelpTopic.UHT_PRINTAREAS:
                    rV += @"PrintAreas";
                    break;
                case VeldetroHelpTopic.UHT_PRINTMARGINS:
                    rV += @"PrintMargins";
                    break;
                case VeldetroHelpTopic.UHT_DESIGNTOOLBAR:
                    rV += @"DesignToolbar";
                    break;
                case VeldetroHelpTopic.UHT_SAVEDESIGN:
                    rV += @"SaveDesign";
                    break;
                case VeldetroHelpTopic.UHT_INSERTTEXTIMAGE:
                    rV += @"InsertTextImages";
                    break;
                case VeldetroHelpTopic.UHT_SELECTMOVEALIGN:
                    rV += @"SelectMoveAlignElements";
                    break;
                case VeldetroHelpTopic.UHT_ROTATEELEMENTS:
                    rV += @"RotateElements";
                    break;
                case VeldetroHelpTopic.UHT_FOILCOLORLAYERS:
                    rV += @"FoilColorLayers";
                    break;
                case VeldetroHelpTopic.UHT_RULERANDGUIDELINES:
                    rV += @"RulersAndGuidelines";
                    break;
                case VeldetroHelpTopic.UHT_DESIGNZOOM:
                    rV += @"DesignZooming";
                    break;
                case VeldetroHelpTopic.UHT_OPENDESIGN:
                    rV += @"OpenDesign";
                    break;
                case VeldetroHelpTopic.UHT_PRINTDESIGN:
                    rV += @"PrintDesign";
                    break;

                case VeldetroHelpTopic.UHT_TOOLS:
                    rV += @"Tools";
                    break;
                case VeldetroHelpTopic.UHT_TOOLSSETTINGS:
                    rV += @"Settings";
                    break;
                case VeldetroHelpTopic.UHT_TOOLSUPDATES:
                    rV += @"CheckForUpdates";
                    break;
                case VeldetroHelpTopic.UHT_TOOLSSVC:
                    rV += @"RequestForService";
                    break;
                case VeldetroHelpTopic.UHT_TOOLSCALIBRATE:
                    rV += @"CalibratePrinterDevice";
                    break;
                case VeldetroHelpTopic.UHT_TOOLSNEWTEMPLATE:
                    rV += @"CreateNewTemplate";
                    break;
                case VeldetroHelpTopic.UHT_TOOLSMGTTEMPLATE:
                    rV += @"MangeTemplates";
                    break;

                case VeldetroHelpTopic.UHT_GETHELP:
                    rV += @"GettingHelp";
                    break;

                case VeldetroHelpTopic.UHT_UNINSTALL_PCTOOL:
                    rV += @"Uninstallation";
                    break;
                case VeldetroHelpTopic.UHT_UNINSTALL_STARTMENU:
                    rV += @"UninstallationUsingStartMenu";
                    break;
                case VeldetroHelpTopic.UHT_UNINTSALL_CTRLPANEL:
                    rV += @"UninstallationUsingControlPanel";
                    break;
                case VeldetroHelpTopic.UHT_UNINSTALL_SETUP:
                    rV += @"UninstallationUsingInstallationSetup";
                    break;

                case VeldetroHelpTopic.UHT_FAQ:
                    rV += @"Faq";
                    break;

                case VeldetroHelpTopic.UHT_TROUBLESHOOT:
                    rV += @"Troubleshooting";
                    break;

                case VeldetroHelpTopic.UHT_APPENDICES:
                    rV += @"Appendices";
                    break;
                case VeldetroHelpTopic.UHT_KBDSHORTCUTS:
                    rV += @"KeyboardShortcuts";
                    break;
                case VeldetroHelpTopic.UHT_SUPPORTTEMPLDIMENSIONS:
                    rV += @"SupportedTemplateDimensions";
                    break;
                case VeldetroHelpTopic.UHT_1A1B:
                    rV += @"Type1aAnd1b";
                    break;
                case VeldetroHelpTopic.UHT_PRINTATTRIBMATERIAL:
                    rV += @"PrintAttribMaterials";
                    break;
                case VeldetroHelpTopic.UHT_DEFAULTTEMPLATESPECS:
                    rV += @"DefaultTemplateSpecs";
                    break;
                case VeldetroHelpTopic.UHT_FACTORYSETSTEELBOOKS:
                    rV += @"FactorySetSTEELBOOKS";
                    break;

                // Welcome and any value with no case, such as (VeldetroHelpTopic)99, give
                // "HelpFiles\Title.htm".
                default:
                    rV += @"Title";
                    break;
            }
            // The extension is added once after the switch, so each case supplies only the base
            // name.
            rV += @".htm";
            return rV;
        }
        #endregion
    }
}
