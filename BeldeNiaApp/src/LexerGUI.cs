/*
 * Lets the user edit a working copy of a lexer's entries and their links. A tree panel mirrors
 * lexer.LexerEntries by index, and a property grid edits a clone of the selected item and writes
 * it back when a value changes. A Scintilla document previews the colours and draws boxes round
 * what the selected item matches. The selection is held in entryID and linkID, which only the
 * tree's AfterSelect handler sets. Every toolbar handler reads them and edits the lexer list and
 * the tree nodes at the same indices, so node positions keep matching list positions. StyleVisible
 * and Highlight redraw the visible lines after edits and on every Scintilla UI update, and the
 * caller reads the result through GetLexer.
 */
namespace BeldeNiaApp {
    /// <summary>
    /// Form used to edit lexer
    /// </summary>
    public class LexerGUI : System.Windows.Forms.Form {
        #region private attributes ================================================================

        /// <summary>
        /// Lexer being edited
        /// </summary>
        private BeldeNia.ncLexer lexer;

        /// <summary>
        /// Currently selected entry
        /// </summary>
        private BeldeNia.ncLexerEntry entry;

        /// <summary>
        /// Currently selected link
        /// </summary>
        private BeldeNia.ncLexerLink link;

        /// <summary>
        /// Wrapper class for editing entry's properties
        /// </summary>
        private CustomPropertyGrid.EntryEdit entryEdit;

        /// <summary>
        /// Wrapper class for editing link's properties
        /// </summary>
        private CustomPropertyGrid.LinkEdit linkEdit;

        /// <summary>
        /// Location of currently selected entry
        /// </summary>
        private int entryID = -1;

        /// <summary>
        /// Location of currently selected link (in case of -1, the selected path refers to an entry, oterwise to a link)
        /// </summary>
        private int linkID = -1;

        /// <summary>
        /// Panel for editing a lexer file (editor area)
        /// </summary>
        private LexerEdit lexerEdit;

        /// <summary>
        /// Panel with properties of the selected entry or link
        /// </summary>
        private LexerProperties lexerProperties;

        /// <summary>
        /// Panel with tree view of entries and links
        /// </summary>
        private LexerTree lexerTree;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Toolstrip on the bottom menu
        /// </summary>
        private System.Windows.Forms.ToolStrip bottomStrip;

        /// <summary>
        /// Toolstrip on the top menu
        /// </summary>
        private System.Windows.Forms.ToolStrip topStrip;

        /// <summary>
        /// Button apply
        /// </summary>
        public System.Windows.Forms.ToolStripButton applyButton;

        /// <summary>
        /// Button cancel
        /// </summary>
        public System.Windows.Forms.ToolStripButton cancelButton;

        /// <summary>
        /// Button to move entry or link form up
        /// </summary>
        private System.Windows.Forms.ToolStripButton moveUpButton;

        /// <summary>
        /// Button to move entry or link form down
        /// </summary>
        private System.Windows.Forms.ToolStripButton moveDownButton;

        /// <summary>
        /// Delimiter for moveUpDown and moveFirstLast buttons
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// Button to move entry or link form to first
        /// </summary>
        private System.Windows.Forms.ToolStripButton toFirstButton;

        /// <summary>
        /// Button to move entry or link form to last
        /// </summary>
        private System.Windows.Forms.ToolStripButton toLastButton;

        /// <summary>
        /// Container providing document Docking
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;

        /// <summary>
        /// Delimiter for moveFirstLast and addRemoveDuplicate entry buttons
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Button to add entry
        /// </summary>
        private System.Windows.Forms.ToolStripButton addEntryButton;

        /// <summary>
        /// Button to remove entry
        /// </summary>
        private System.Windows.Forms.ToolStripButton removeEntryButton;

        /// <summary>
        /// Delimiter for addRemoveDuplicate entry and addRemoveDuplicate link buttons
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Button to add link
        /// </summary>
        private System.Windows.Forms.ToolStripButton addLinkButton;

        /// <summary>
        /// Button to remove link
        /// </summary>
        private System.Windows.Forms.ToolStripButton removeLinkButton;

        /// <summary>
        /// Delimiter for addRemoveDuplicate link buttons and clearer
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// Button to clear everything
        /// </summary>
        private System.Windows.Forms.ToolStripButton clearButton;

        /// <summary>
        /// Button to duplicate entry
        /// </summary>
        private System.Windows.Forms.ToolStripButton duplicateEntryButton;

        /// <summary>
        /// Button to duplicate link
        /// </summary>
        private System.Windows.Forms.ToolStripButton duplicateLinkButton;

        #endregion ================================================================ private attributes

        #region public methods ======================================================================

        /// <summary>
        /// Form constructor
        /// </summary>
        /// <param name="lexer">Lexer to edit</param>
        /// <param name="guiopts">GUI options</param>
        /// <param name="text">Text in order to test the lexer</param>
        /// <param name="language">Language (for multi-language support)</param>
        public LexerGUI(BeldeNia.ncLexer lexer, interfaceOptions guiopts, string text, Language language) {
            // All editing targets the object returned by Clone rather than the lexer passed in,
            // and GetLexer hands back this working copy.
            this.lexer = lexer.Clone();
            // InitializeComponent must run first because the following lines set texts and images
            // on the buttons and on the dock panel it creates.
            InitializeComponent();
            Text = language.Items["LEXER"];
            // Replaces the designer image with a 22-pixel green checkmark; the cancel button gets
            // a red cross the same way two lines below.
            applyButton.Image = Icons.GetBitmap("checkmark", 22, System.Drawing.Color.Green);
            applyButton.Text = language.Items["APPLY"];
            cancelButton.Image = Icons.GetBitmap("cross", 22, System.Drawing.Color.Red);
            cancelButton.Text = language.Items["CANCEL"];
            moveUpButton.Text = language.Items["MOVE_UP"];
            moveDownButton.Text = language.Items["MOVE_DOWN"];
            toFirstButton.Text = language.Items["TO_FIRST"];
            toLastButton.Text = language.Items["TO_LAST"];
            addEntryButton.Text = language.Items["ADD_ENTRY"];
            removeEntryButton.Text = language.Items["REMOVE_ENTRY"];
            duplicateEntryButton.Text = language.Items["DUPLICATE_ENTRY"];
            addLinkButton.Text = language.Items["ADD_LINK"];
            removeLinkButton.Text = language.Items["REMOVE_LINK"];
            duplicateLinkButton.Text = language.Items["DUPLICATE_LINK"];
            clearButton.Text = language.Items["CLEAR"];
            dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2015LightTheme();
            // The left and right dock areas take 25% and 35% of the panel width, and the preview
            // document fills what remains.
            dockPanel.DockLeftPortion = 0.25;
            dockPanel.DockRightPortion = 0.35;
            lexerEdit = new LexerEdit();
            // The preview editor is shown as the document, so it takes the centre of the dock
            // panel.
            lexerEdit.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            lexerTree = new LexerTree();
            lexerTree.Text = language.Items["ENTRIES"];
            // Gives focus back to the form whenever the tree panel is docked elsewhere or floated;
            // the properties panel does the same below.
            lexerTree.DockStateChanged += (s, ea) => { Focus(); };
            // The tree may dock on any side but not in the document area, and it starts on the
            // left.
            lexerTree.DockAreas =
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            lexerTree.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);
            lexerProperties = new LexerProperties();
            lexerProperties.Text = language.Items["PROPERTIES"];
            lexerProperties.DockStateChanged += (s, ea) => { Focus(); };
            lexerProperties.DockAreas =
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            lexerProperties.Show(dockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
            // Events are wired only after all three panels exist, because the handlers use
            // lexerTree, lexerProperties and lexerEdit.
            IniEventsForm();
            // Building the tree selects nothing, so entryID and linkID stay -1 and Highlight
            // draws nothing until the user clicks a node.
            LoadLexer();
            // The sample text is loaded before the first StyleVisible so that the preview opens
            // already coloured.
            lexerEdit.scintilla.Text = text;
            StyleVisible();
        }

        /// <summary>
        /// Getter for lexer
        /// </summary>
        public BeldeNia.ncLexer GetLexer() {
            // Returns the working copy with every edit made in the dialog; nothing in this method
            // tells Apply from Cancel.
            return lexer;
        }

        #endregion ===================================================================== public methods

        #region private methods =====================================================================

        /// <summary>
        /// Fills the tree view with entries and links of the lexer
        /// </summary>
        private void LoadLexer() {
            // Nodes and images are both cleared so that, after this rebuild, image i belongs to
            // entry i.
            lexerTree.treeView.Nodes.Clear();
            lexerTree.treeView.ImageList.Images.Clear();
            foreach (BeldeNia.ncLexerEntry lexerEntry in lexer.LexerEntries) {
                System.Windows.Forms.TreeNode treeNodeEntry = new System.Windows.Forms.TreeNode(lexerEntry.CmdName);
                // One colour square per entry, appended in entry order; its index is shared by the
                // entry node and all of its link nodes, so the third entry uses image 2.
                lexerTree.treeView.ImageList.Images.Add(DrawColorSquare(lexerEntry.Color, lexerTree.treeView.ImageList.ImageSize.Width, 0.15));
                int imageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                foreach (BeldeNia.ncLexerLink lexerLink in lexerEntry.Links) {
                    // Link nodes are labelled only with the name of their command type.
                    System.Windows.Forms.TreeNode treeNodeLink = new System.Windows.Forms.TreeNode(lexerLink.Cmd.ToString());
                    treeNodeLink.ImageIndex = imageIndex;
                    treeNodeLink.SelectedImageIndex = imageIndex;
                    treeNodeEntry.Nodes.Add(treeNodeLink);
                }
                treeNodeEntry.ImageIndex = imageIndex;
                treeNodeEntry.SelectedImageIndex = imageIndex;
                lexerTree.treeView.Nodes.Add(treeNodeEntry);
            }
        }

        #region lexer event settings ----------------------------------

        /// <summary>
        /// Declarations of events
        /// </summary>
        private void IniEventsForm() {
            //TreeView click
            lexerTree.treeView.AfterSelect += (s, ea) => {
                // A root node is an entry. Its index in Nodes equals its index in
                // lexer.LexerEntries because every handler edits both at the same position.
                if (ea.Node.Parent == null) {
                    entryID = ea.Node.Index;
                    linkID = -1;
                    SelectEntry(lexer.LexerEntries[entryID]);
                }
                else {
                    // For a child node, the parent's index gives the entry and the node's own
                    // index gives the link.
                    entryID = ea.Node.Parent.Index;
                    linkID = ea.Node.Index;
                    SelectLink(lexer.LexerEntries[entryID].Links[linkID]);
                }
                // Redraws the boxes for the new selection; the property grid has already been
                // loaded by SelectEntry or SelectLink.
                Highlight();
            };
            //Propertygrid
            lexerProperties.propertyGrid.PropertyValueChanged += (s, ea) => {
                // Rebuilds the entry or the link from whichever wrapper the grid shows; the other
                // field keeps its previous value.
                if (lexerProperties.propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.EntryEdit)) entry = entryEdit.ncLexerEntryConvert();
                else if (lexerProperties.propertyGrid.SelectedObject.GetType() == typeof(CustomPropertyGrid.LinkEdit)) link = linkEdit.ncLexerLinkConvert();
                // The item to write back is chosen by linkID, so this relies on the grid showing
                // the object that matches the current selection.
                if (linkID == -1) {
                    // The current Links list is saved and reattached after the entry is replaced,
                    // so the links edited through the tree stay with the entry whatever the
                    // converted object carries.
                    System.Collections.Generic.List<BeldeNia.ncLexerLink> links = lexer.LexerEntries[entryID].Links;
                    lexer.LexerEntries[entryID] = entry;
                    lexer.LexerEntries[entryID].Links = links;
                    // Redraws the colour square in place at the entry's existing image index, so
                    // its link nodes, which share that index, change colour too.
                    lexerTree.treeView.ImageList.Images[lexerTree.treeView.Nodes[entryID].ImageIndex] = DrawColorSquare(lexer.LexerEntries[entryID].Color, lexerTree.treeView.ImageList.ImageSize.Width, 0.15);
                    lexerTree.treeView.Nodes[entryID].Text = lexer.LexerEntries[entryID].CmdName;
                }
                else {
                    // A link write-back replaces only that list slot and relabels its node with
                    // the new command type.
                    lexer.LexerEntries[entryID].Links[linkID] = link;
                    lexerTree.treeView.Nodes[entryID].Nodes[linkID].Text = lexer.LexerEntries[entryID].Links[linkID].Cmd.ToString();
                }
                // Recolours the preview so new colours and patterns show at once.
                StyleVisible();
            };
            //Lexer ScintillaNET, caret movement
            lexerEdit.scintilla.UpdateUI += (s, ea) => {
                // Runs on every Scintilla UI update, such as a caret move or a scroll, because
                // both methods only process the lines on screen.
                StyleVisible();
                Highlight();
            };
            //Movements and its reverse
            moveUpButton.Click += (s, ea) => {
                // Moves need a selection, and entryID -1 means none. The bounds checks leave an
                // item already at the top where it is.
                if (entryID != -1) {
                    if (linkID == -1) { if (entryID > 0) MoveEntry(entryID - 1); }
                    else { if (linkID > 0) MoveLink(linkID - 1); }
                }
            };
            moveDownButton.Click += (s, ea) => {
                if (entryID != -1) {
                    // The lower bound is Count - 1 of the entry list or of the selected entry's
                    // links, depending on what is selected.
                    if (linkID == -1) { if (entryID < lexer.LexerEntries.Count - 1) MoveEntry(entryID + 1); }
                    else { if (linkID < lexer.LexerEntries[entryID].Links.Count - 1) MoveLink(linkID + 1); }
                }
            };
            toFirstButton.Click += (s, ea) => {
                if (entryID != -1) {
                    // Index 0 is the final position because MoveEntry and MoveLink remove the item
                    // before inserting it.
                    if (linkID == -1) { if (entryID > 0) MoveEntry(0); }
                    else { if (linkID > 0) MoveLink(0); }
                }
            };
            toLastButton.Click += (s, ea) => {
                if (entryID != -1) {
                    // Count - 1 works as the final index because removal leaves Count - 1 items,
                    // so the insert appends; with 5 entries, moving entry 1 leaves 4 and inserts
                    // at 4.
                    if (linkID == -1) { if (entryID < lexer.LexerEntries.Count - 1) MoveEntry(lexer.LexerEntries.Count - 1); }
                    else { if (linkID < lexer.LexerEntries[entryID].Links.Count - 1) MoveLink(lexer.LexerEntries[entryID].Links.Count - 1); }
                }
            };
            //Addition and removal of entries and links
            addEntryButton.Click += (s, ea) => {
                // The new entry is black with placeholder names and the None command; its tree node
                // is built below.
                BeldeNia.ncLexerEntry entryNew = new BeldeNia.ncLexerEntry(System.Drawing.Color.Black, "NEW_ENTRY", "PATTERN", "", BeldeNia.ncLexerLink.CmdType.None, true, 0);
                // It goes right after the selection; with nothing selected entryID is -1, so it
                // lands at index 0.
                lexer.LexerEntries.Insert(entryID + 1, entryNew);
                // A new image is appended rather than reused, and images of removed entries stay
                // unused in the list until LoadLexer clears it.
                lexerTree.treeView.ImageList.Images.Add(DrawColorSquare(entryNew.Color, lexerTree.treeView.ImageList.ImageSize.Width, 0.15));
                System.Windows.Forms.TreeNode treeNodeEntry = new System.Windows.Forms.TreeNode(entryNew.CmdName);
                treeNodeEntry.ImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                treeNodeEntry.SelectedImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                // The tree gets one child link node labelled None, sharing the entry's new image.
                System.Windows.Forms.TreeNode treeNodeLink = new System.Windows.Forms.TreeNode(BeldeNia.ncLexerLink.CmdType.None.ToString());
                treeNodeLink.ImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                treeNodeLink.SelectedImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                treeNodeEntry.Nodes.Add(treeNodeLink);
                lexerTree.treeView.Nodes.Insert(entryID + 1, treeNodeEntry);
                // Selecting the new node raises AfterSelect, which sets entryID to the new index
                // and loads the entry into the grid.
                lexerTree.treeView.SelectedNode = lexerTree.treeView.Nodes[entryID + 1];
            };
            removeEntryButton.Click += (s, ea) => {
                if (entryID != -1) {
                    // The list and the tree drop the same index, so they stay aligned.
                    lexer.LexerEntries.RemoveAt(entryID);
                    lexerTree.treeView.Nodes.RemoveAt(entryID);
                    // When the last entry goes, the grid is emptied, the tree is rebuilt empty and
                    // the preview recoloured. The selection is reset last, so Highlight still
                    // sees the old entryID and clears the existing boxes.
                    if (lexer.LexerEntries.Count == 0) {
                        SelectEntry(null);
                        LoadLexer();
                        StyleVisible();
                        Highlight();
                        entryID = -1;
                        linkID = -1;
                    };
                }
            };
            duplicateEntryButton.Click += (s, ea) => {
                if (entryID != -1) {
                    // The copy, with its links, goes right after the original and gets its own
                    // colour image.
                    BeldeNia.ncLexerEntry entryNew = lexer.LexerEntries[entryID].Clone();
                    lexer.LexerEntries.Insert(entryID + 1, entryNew);
                    lexerTree.treeView.ImageList.Images.Add(DrawColorSquare(entryNew.Color, lexerTree.treeView.ImageList.ImageSize.Width, 0.15));
                    System.Windows.Forms.TreeNode treeNodeEntry = new System.Windows.Forms.TreeNode(entryNew.CmdName);
                    treeNodeEntry.ImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                    treeNodeEntry.SelectedImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                    // This loop's link is a local and leaves the link field alone; each link of
                    // the copy gets a child node sharing the new image.
                    foreach (BeldeNia.ncLexerLink link in entryNew.Links) {
                        System.Windows.Forms.TreeNode treeNodeLink = new System.Windows.Forms.TreeNode(link.Cmd.ToString());
                        treeNodeLink.ImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                        treeNodeLink.SelectedImageIndex = lexerTree.treeView.ImageList.Images.Count - 1;
                        treeNodeEntry.Nodes.Add(treeNodeLink);
                    }
                    lexerTree.treeView.Nodes.Insert(entryID + 1, treeNodeEntry);
                    // Selecting the copy moves entryID and linkID to it through AfterSelect.
                    lexerTree.treeView.SelectedNode = lexerTree.treeView.Nodes[entryID + 1];
                }
            };
            addLinkButton.Click += (s, ea) => {
                if (entryID != -1) {
                    // A new None link with empty text is appended at the end of the selected
                    // entry's links. Only entryID is read, so this also works while a link is
                    // selected.
                    lexer.LexerEntries[entryID].Links.Add(new BeldeNia.ncLexerLink("", BeldeNia.ncLexerLink.CmdType.None, true, 0));
                    System.Windows.Forms.TreeNode newLeaf = new System.Windows.Forms.TreeNode(BeldeNia.ncLexerLink.CmdType.None.ToString());
                    // The new leaf reuses the entry node's image index, so it shows the same
                    // colour square.
                    newLeaf.ImageIndex = lexerTree.treeView.Nodes[entryID].ImageIndex;
                    newLeaf.SelectedImageIndex = lexerTree.treeView.Nodes[entryID].SelectedImageIndex;
                    lexerTree.treeView.Nodes[entryID].Nodes.Add(newLeaf);
                }
            };
            removeLinkButton.Click += (s, ea) => {
                // Acts only when a link is selected, and an entry always keeps at least one link,
                // so its last link is never removed. The selection indices are left unchanged.
                if (linkID != -1) {
                    if (lexer.LexerEntries[entryID].Links.Count > 1) {
                        lexer.LexerEntries[entryID].Links.RemoveAt(linkID);
                        lexerTree.treeView.Nodes[entryID].Nodes.RemoveAt(linkID);
                    }
                }
            };
            duplicateLinkButton.Click += (s, ea) => {
                // The clone is appended at the end of the list, not after the original. The new
                // leaf's label is read from the original at linkID, which has the same command as
                // the clone.
                if (entryID != -1 && linkID != -1) {
                    lexer.LexerEntries[entryID].Links.Add(lexer.LexerEntries[entryID].Links[linkID].Clone());
                    System.Windows.Forms.TreeNode newLeaf = new System.Windows.Forms.TreeNode(lexer.LexerEntries[entryID].Links[linkID].Cmd.ToString());
                    newLeaf.ImageIndex = lexerTree.treeView.Nodes[entryID].ImageIndex;
                    newLeaf.SelectedImageIndex = lexerTree.treeView.Nodes[entryID].SelectedImageIndex;
                    lexerTree.treeView.Nodes[entryID].Nodes.Add(newLeaf);
                }
            };
            clearButton.Click += (s, ea) => {
                // Clears the lexer and resets everything in the same order as removing the last
                // entry: Highlight still sees the old entryID and clears the boxes before the
                // selection is set to -1.
                lexer.LexerEntries.Clear();
                SelectEntry(null);
                LoadLexer();
                StyleVisible();
                Highlight();
                entryID = -1;
                linkID = -1;
            };
        }

        #endregion ================================================------------------------------ lexer event settings

        #region lexer editting ----------------------------------------

        /// <summary>
        /// Moves entry to new location in lexer list and tree view  
        /// </summary>
        /// <param name="newID">New location</param>
        private void MoveEntry(int newID) {
            // Clone, remove, insert: newID is the final index after removal. With entryID 3 and
            // Move Up, newID is 2, and the old entry 2 shifts to index 3.
            BeldeNia.ncLexerEntry entryMoved = lexer.LexerEntries[entryID].Clone();
            lexer.LexerEntries.RemoveAt(entryID);
            lexer.LexerEntries.Insert(newID, entryMoved);
            // The same TreeNode object is moved, so its children and image index travel with it
            // and the image list needs no change.
            System.Windows.Forms.TreeNode treeNode = lexerTree.treeView.Nodes[entryID];
            lexerTree.treeView.Nodes.RemoveAt(entryID);
            lexerTree.treeView.Nodes.Insert(newID, treeNode);
            // Selecting raises AfterSelect, which sets entryID to newID and reloads the grid;
            // without it entryID would point at whatever now sits at the old index.
            lexerTree.treeView.SelectedNode = lexerTree.treeView.Nodes[newID];
        }

        /// <summary>
        /// Moves link to new location in lexer list and tree view
        /// </summary>
        /// <param name="newID">New location</param>
        private void MoveLink(int newID) {
            // Works like MoveEntry inside the selected entry's links; entryID stays the same.
            BeldeNia.ncLexerLink linkMoved = lexer.LexerEntries[entryID].Links[linkID].Clone();
            lexer.LexerEntries[entryID].Links.RemoveAt(linkID);
            lexer.LexerEntries[entryID].Links.Insert(newID, linkMoved);
            System.Windows.Forms.TreeNode treeNode = lexerTree.treeView.Nodes[entryID].Nodes[linkID];
            lexerTree.treeView.Nodes[entryID].Nodes.RemoveAt(linkID);
            lexerTree.treeView.Nodes[entryID].Nodes.Insert(newID, treeNode);
            // AfterSelect then sets linkID to newID.
            lexerTree.treeView.SelectedNode = lexerTree.treeView.Nodes[entryID].Nodes[newID];
        }

        /// <summary>
        /// Apply lexer style to text
        /// </summary>
        private void StyleVisible() {
            // Marker 5 is removed from every line, then added to the caret line and the line
            // before it.
            lexerEdit.scintilla.MarkerDeleteAll(5);
            lexerEdit.scintilla.Lines[lexerEdit.scintilla.CurrentLine - 1].MarkerAdd(5);
            lexerEdit.scintilla.Lines[lexerEdit.scintilla.CurrentLine].MarkerAdd(5);
            // Entry id gets style 50 + id, so entry 2 uses style 52. Font, bold, size and
            // background are copied from style 32, Scintilla's default style, and only the
            // foreground comes from the entry colour.
            for (int id = 0; id < lexer.LexerEntries.Count; id++) {
                lexerEdit.scintilla.Styles[50 + id].Font = lexerEdit.scintilla.Styles[32].Font;
                lexerEdit.scintilla.Styles[50 + id].Bold = lexerEdit.scintilla.Styles[32].Bold;
                lexerEdit.scintilla.Styles[50 + id].Size = lexerEdit.scintilla.Styles[32].Size;
                lexerEdit.scintilla.Styles[50 + id].BackColor = lexerEdit.scintilla.Styles[32].BackColor;
                lexerEdit.scintilla.Styles[50 + id].ForeColor = lexer.LexerEntries[id].Color;
            }
            // Only the visible window, from FirstVisibleLine for LinesOnScreen lines, is styled,
            // which is why UpdateUI calls this again on scroll.
            int firstLine = lexerEdit.scintilla.FirstVisibleLine;
            int lastLine = firstLine + lexerEdit.scintilla.LinesOnScreen;
            int numDigitsLast = lastLine.ToString().Length;
            lexerEdit.scintilla.Margins[0].Width = lexerEdit.scintilla.TextWidth(33, new string('0', numDigitsLast + 2));
            // The margin uses the unclamped value; the loop bound is then limited to the
            // document's last line.
            if (lastLine >= lexerEdit.scintilla.Lines.Count) lastLine = lexerEdit.scintilla.Lines.Count - 1;
            // StartStyling sets the position, then each SetStyling call styles the next length
            // characters and advances, so table rows must be applied in order and without gaps.
            lexerEdit.scintilla.StartStyling(lexerEdit.scintilla.Lines[firstLine].Position);
            for (int linePos = firstLine; linePos <= lastLine; linePos++) {
                // Each row holds the start within the line in column 0, the length in column 1,
                // and in column 2 the matching entry index, or a negative value when no entry
                // matched.
                int[,] styleTable = lexer.GetLineStyleTable(lexerEdit.scintilla.Lines[linePos].Text);
                for (int row = 0; row < styleTable.GetLength(0); row++) {
                    // Matched spans get the entry style and the rest get style 32: rows {0,4,1}
                    // and {4,3,-1} style 4 characters with 51, then 3 with 32.
                    if (styleTable[row, 2] >= 0) lexerEdit.scintilla.SetStyling(styleTable[row, 1], 50 + styleTable[row, 2]);
                    else lexerEdit.scintilla.SetStyling(styleTable[row, 1], 32);
                }
            }
        }

        /// <summary>
        /// Apply entry highlight to text (if -1, entry is selected, otherwise link)
        /// </summary>
        private void Highlight() {
            // With nothing selected the method returns before clearing, so any earlier boxes
            // remain.
            if (entryID == -1) return;
            int indicator = 10;
            // Clears indicators across the document before drawing boxes on the visible lines.
            lexerEdit.scintilla.IndicatorClearRange(0, lexerEdit.scintilla.TextLength);
            // Indicator 10 is drawn as a black box; IndicatorCurrent must be set before
            // IndicatorFillRange, which fills with the current indicator.
            lexerEdit.scintilla.Indicators[indicator].Style = ScintillaNET.IndicatorStyle.Box;
            lexerEdit.scintilla.Indicators[indicator].ForeColor = System.Drawing.Color.Black;
            lexerEdit.scintilla.IndicatorCurrent = indicator;
            int firstLine = lexerEdit.scintilla.FirstVisibleLine;
            int lastLine = firstLine + lexerEdit.scintilla.LinesOnScreen;
            // The style table is recomputed from each line's text rather than read back from
            // Scintilla's styling.
            for (int linePos = firstLine; linePos <= lastLine; linePos++) {
                int[,] styleTable = lexer.GetLineStyleTable(lexerEdit.scintilla.Lines[linePos].Text);
                for (int row = 0; row < styleTable.GetLength(0); row++) {
                    // Only spans that the selected entry styled are considered.
                    if (styleTable[row, 2] == entryID) {
                        if (linkID == -1) {
                            // With an entry selected, the whole span is boxed at the line's
                            // document position plus the column offset.
                            lexerEdit.scintilla.IndicatorFillRange(lexerEdit.scintilla.Lines[linePos].Position + styleTable[row, 0], styleTable[row, 1]);
                        }
                        else {
                            // With a link selected, the link is matched only inside the text of
                            // the entry's span, and GetMatch returns the offset and length within
                            // that substring.
                            string spanText = lexerEdit.scintilla.Lines[linePos].Text.Substring(styleTable[row, 0], styleTable[row, 1]);
                            int[] match = lexer.LexerEntries[entryID].Links[linkID].GetMatch(spanText);
                            // A span at column 4 with match {2,3} boxes 3 characters from column
                            // 6; a zero-length match draws nothing.
                            if (match[1] > 0) lexerEdit.scintilla.IndicatorFillRange(lexerEdit.scintilla.Lines[linePos].Position + styleTable[row, 0] + match[0], match[1]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set entry to Propertygrid
        /// </summary>
        public void SelectEntry(BeldeNia.ncLexerEntry entry) {
            // Null empties the grid. The entry is cloned, so grid edits reach the lexer only when
            // PropertyValueChanged writes the converted entry back.
            if (entry != null) {
                entry = entry.Clone();
                entryEdit = new CustomPropertyGrid.EntryEdit(entry);
                // UpdateAttributes runs on the wrapper before it is handed to the grid.
                CustomPropertyGrid.UpdateAttributes(entryEdit);
                lexerProperties.propertyGrid.SelectedObject = entryEdit;
            }
            else lexerProperties.propertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Set link to Propertygrid
        /// </summary>
        public void SelectLink(BeldeNia.ncLexerLink link) {
            // Same as SelectEntry: the link is cloned and changes only reach the lexer through
            // PropertyValueChanged.
            if (link != null) {
                link = link.Clone();
                linkEdit = new CustomPropertyGrid.LinkEdit(link);
                CustomPropertyGrid.UpdateAttributes(linkEdit);
                lexerProperties.propertyGrid.SelectedObject = linkEdit;
            }
            else lexerProperties.propertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// Draws bitmap with given background color
        /// </summary>
        private System.Drawing.Bitmap DrawColorSquare(System.Drawing.Color color, int size, double marginRatio) {
            // The bitmap stays transparent outside the filled square, which leaves a margin round
            // the colour.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size, size);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap)) {
                // A width of 16 with ratio 0.15 gives a margin of 2, so a 12 by 12 square is
                // filled at (2,2).
                int margin = (int)(marginRatio * bitmap.Width);
                using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(color))
                    graphics.FillRectangle(solidBrush, margin, margin, bitmap.Width - 2 * margin, bitmap.Height - 2 * margin);
            }
            return bitmap;
        }

        #endregion ================================------------------------------------ lexer editting

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here; base.Dispose handles the form and its
            // controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Window form initialization
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LexerGUI));
            this.bottomStrip = new System.Windows.Forms.ToolStrip();
            this.cancelButton = new System.Windows.Forms.ToolStripButton();
            this.applyButton = new System.Windows.Forms.ToolStripButton();
            this.topStrip = new System.Windows.Forms.ToolStrip();
            this.moveUpButton = new System.Windows.Forms.ToolStripButton();
            this.moveDownButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toFirstButton = new System.Windows.Forms.ToolStripButton();
            this.toLastButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addEntryButton = new System.Windows.Forms.ToolStripButton();
            this.removeEntryButton = new System.Windows.Forms.ToolStripButton();
            this.duplicateEntryButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addLinkButton = new System.Windows.Forms.ToolStripButton();
            this.removeLinkButton = new System.Windows.Forms.ToolStripButton();
            this.duplicateLinkButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.bottomStrip.SuspendLayout();
            this.topStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomStrip
            // 
            this.bottomStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyButton,
            this.cancelButton});
            this.bottomStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.bottomStrip.Location = new System.Drawing.Point(0, 538);
            this.bottomStrip.Name = "bottomStrip";
            this.bottomStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.bottomStrip.Size = new System.Drawing.Size(784, 23);
            this.bottomStrip.TabIndex = 8;
            this.bottomStrip.Text = "toolStrip1";
            // 
            // cancelButton
            // 
            this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
            this.cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(66, 20);
            this.cancelButton.Text = "Cancel";
            // 
            // applyButton
            // 
            this.applyButton.Image = ((System.Drawing.Image)(resources.GetObject("applyButton.Image")));
            this.applyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(58, 20);
            this.applyButton.Text = "Apply";
            // 
            // topStrip
            // 
            this.topStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUpButton,
            this.moveDownButton,
            this.toolStripSeparator4,
            this.toFirstButton,
            this.toLastButton,
            this.toolStripSeparator1,
            this.addEntryButton,
            this.removeEntryButton,
            this.duplicateEntryButton,
            this.toolStripSeparator2,
            this.addLinkButton,
            this.removeLinkButton,
            this.duplicateLinkButton,
            this.toolStripSeparator3,
            this.clearButton});
            this.topStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.topStrip.Location = new System.Drawing.Point(0, 0);
            this.topStrip.Name = "topStrip";
            this.topStrip.Size = new System.Drawing.Size(784, 23);
            this.topStrip.TabIndex = 9;
            this.topStrip.Text = "toolStrip1";
            // 
            // moveUpButton
            // 
            this.moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.moveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUpButton.Image")));
            this.moveUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(59, 19);
            this.moveUpButton.Text = "Move Up";
            // 
            // moveDownButton
            // 
            this.moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.moveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDownButton.Image")));
            this.moveDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(74, 19);
            this.moveDownButton.Text = "Move down";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // toFirstButton
            // 
            this.toFirstButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toFirstButton.Image = ((System.Drawing.Image)(resources.GetObject("toFirstButton.Image")));
            this.toFirstButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toFirstButton.Name = "toFirstButton";
            this.toFirstButton.Size = new System.Drawing.Size(46, 19);
            this.toFirstButton.Text = "To first";
            // 
            // toLastButton
            // 
            this.toLastButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toLastButton.Image = ((System.Drawing.Image)(resources.GetObject("toLastButton.Image")));
            this.toLastButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toLastButton.Name = "toLastButton";
            this.toLastButton.Size = new System.Drawing.Size(44, 19);
            this.toLastButton.Text = "To last";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // addEntryButton
            // 
            this.addEntryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addEntryButton.Image = ((System.Drawing.Image)(resources.GetObject("addEntryButton.Image")));
            this.addEntryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addEntryButton.Name = "addEntryButton";
            this.addEntryButton.Size = new System.Drawing.Size(63, 19);
            this.addEntryButton.Text = "Add entry";
            // 
            // removeEntryButton
            // 
            this.removeEntryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.removeEntryButton.Image = ((System.Drawing.Image)(resources.GetObject("removeEntryButton.Image")));
            this.removeEntryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeEntryButton.Name = "removeEntryButton";
            this.removeEntryButton.Size = new System.Drawing.Size(84, 19);
            this.removeEntryButton.Text = "Remove entry";
            // 
            // duplicateEntryButton
            // 
            this.duplicateEntryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.duplicateEntryButton.Image = ((System.Drawing.Image)(resources.GetObject("duplicateEntryButton.Image")));
            this.duplicateEntryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.duplicateEntryButton.Name = "duplicateEntryButton";
            this.duplicateEntryButton.Size = new System.Drawing.Size(91, 19);
            this.duplicateEntryButton.Text = "Duplicate entry";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // addLinkButton
            // 
            this.addLinkButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addLinkButton.Image = ((System.Drawing.Image)(resources.GetObject("addLinkButton.Image")));
            this.addLinkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addLinkButton.Name = "addLinkButton";
            this.addLinkButton.Size = new System.Drawing.Size(55, 19);
            this.addLinkButton.Text = "Add link";
            // 
            // removeLinkButton
            // 
            this.removeLinkButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.removeLinkButton.Image = ((System.Drawing.Image)(resources.GetObject("removeLinkButton.Image")));
            this.removeLinkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeLinkButton.Name = "removeLinkButton";
            this.removeLinkButton.Size = new System.Drawing.Size(76, 19);
            this.removeLinkButton.Text = "Remove link";
            // 
            // duplicateLinkButton
            // 
            this.duplicateLinkButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.duplicateLinkButton.Image = ((System.Drawing.Image)(resources.GetObject("duplicateLinkButton.Image")));
            this.duplicateLinkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.duplicateLinkButton.Name = "duplicateLinkButton";
            this.duplicateLinkButton.Size = new System.Drawing.Size(83, 19);
            this.duplicateLinkButton.Text = "Duplicate link";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // clearButton
            // 
            this.clearButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.clearButton.Image = ((System.Drawing.Image)(resources.GetObject("clearButton.Image")));
            this.clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(38, 19);
            this.clearButton.Text = "Clear";
            // 
            // dockPanel
            // 
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel.Location = new System.Drawing.Point(0, 23);
            this.dockPanel.Margin = new System.Windows.Forms.Padding(0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(784, 515);
            this.dockPanel.TabIndex = 10;
            // 
            // LexerGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.topStrip);
            this.Controls.Add(this.bottomStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "LexerGUI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LexerGUI";
            this.bottomStrip.ResumeLayout(false);
            this.bottomStrip.PerformLayout();
            this.topStrip.ResumeLayout(false);
            this.topStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion ===================================================================== private methods
    }
}
