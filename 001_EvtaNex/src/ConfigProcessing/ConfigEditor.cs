#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using Descriptor = EvtaNex.Common.Descriptor;
using Messages = EvtaNex.Common.Descriptor.Messages;

using MessageBox = System.Windows.Forms.MessageBox;
using static EvtaNex.Shared.Common;
using static EvtaNex.Logging.SeriLog.SeriLogLogging;
using static EvtaNex.Authentication.Security;
using static System.Reflection.MethodBase;
using static System.IO.Path;
using EvtaNex.Common;
using EvtaNex.Models;
using EvtaNex.Shared;

#endregion

namespace EvtaNex.ConfigProcessing
{
  public abstract class ConfigEditor : Form
  {
    #region Public Events

    public EventHandler SavedData;

    #endregion

    #region Private Fields

    private readonly string addStr = Descriptor.XmlControlTagTypes.AddAllowed.ToString();
    private readonly string delStr = Descriptor.XmlControlTagTypes.DeleteAllowed.ToString();
    private readonly string encrStr = Descriptor.XmlControlTagTypes.EncryptedAllowed.ToString();


    /// <summary>
    ///   Holds any deleted elements between saves.  Gets cleared out on each
    ///   sucessfull save.
    /// </summary>
    [Description( "Holds any deleted elements between saves.  Gets cleared out on each " +
                  "sucessfull save." )]
    private List<string> _deletedElements = new List<string>();

    private string         _configFileBaseName;
    private ConfigFileInfo _configFileInfo;
    private XElement       _configXml;
    private TreeviewTag    _currentNodeTag;

    /// <summary>
    ///   Holds the current tree node
    /// </summary>
    private TreeNode _currentTreeNode;

    private string _fileName;

    // shared GP add in
    private bool _gpAddIn;

    private bool _showConfigFile;

    #endregion

    #region Public Constructors

    public ConfigEditor()
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        InitializeComponent();
        // Must follow InitializeComponent because EnableConfigFile touches the controls.
        ShowConfigFile = true;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }


    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigEditor" /> class.
    /// </summary>
    /// <param name="configFilename">  Name of the configuration file. </param>
    /// <param name="configFileInfo">  Information describing the configuration file. </param>
    /// <param name="showConfigFile"> if set to <c>true</c> [show configuration file]. </param>
    /// <exception cref="System.ArgumentNullException"> configFileInfo </exception>
    public ConfigEditor( string configFilename, ConfigFileInfo configFileInfo,
                         bool showConfigFile = true ) : this()
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        if( configFileInfo == null )
        {
          throw new ArgumentNullException( nameof( configFileInfo ) );
        }

        _configFileInfo = configFileInfo;
        // Passing false here runs EnableConfigFile(false) before InitComponent, while the file
        // name box is still empty, so no load happens yet.
        ShowConfigFile  = showConfigFile;
        if( !string.IsNullOrEmpty( configFilename ) )
        {
          _fileName = configFilename;
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }


    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigEditor" /> class.
    /// </summary>
    /// <param name="configFileInfo">     Information describing the configuration file. </param>
    /// <param name="configFilenameBase"> Name of the configuration file base. </param>
    /// <param name="gpAddIN">            if set to <c>true</c> [gp ADD in]. </param>
    /// <param name="configFileName">     Name to save or load the config file as... </param>
    /// <param name="showConfigFile">     if set to <c>true</c> [show configuration file]. </param>
    /// <exception cref="System.ArgumentNullException"> configFilenameBase </exception>
    public ConfigEditor( ConfigFileInfo configFileInfo, string configFilenameBase,
                         bool gpAddIN = false, string configFileName = null,
                         bool showConfigFile = true )
      : this( configFileName, configFileInfo, showConfigFile )
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      WriteLine( $"configFileName {configFileName}" +
                 $"  _fileName {_fileName}" );
      try
      {
        if( string.IsNullOrEmpty( configFilenameBase ) )
        {
          throw new ArgumentNullException( nameof( configFilenameBase ) );
        }

        _configFileBaseName = configFilenameBase;
        // Replaces what the chained constructor set; an empty string here means Processor.Load
        // receives an empty name.
        _fileName           = configFileName ?? string.Empty;
        _gpAddIn            = gpAddIN;
        // Runs last so the handlers and the file name box see the final _fileName.
        InitComponent();
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    #endregion

    #region Public Properties

    /// <summary> Gets or sets a value indicating whether [show configuration file]. </summary>
    /// <value> <c>true</c> if [show configuration file]; otherwise, <c>false</c>. </value>
    [Description( "Allows the caller to determine if the config file txt field " +
                  "and lookup button should be exposed to the user." )]
    public bool ShowConfigFile
    {
      get
      {
        return _showConfigFile;
      }
      set
      {
        // The backing field is set inside EnableConfigFile, so the getter reflects the last call;
        // setting false also triggers a load.
        EnableConfigFile( value );
      }
    }


    /// <summary>
    /// Gets the tree.
    /// </summary>
    /// <value>
    /// The tree.
    /// </value>
    public TreeView Tree
    {
      get
      {
        return tvXml;
      }
    }
    #endregion

    #region Public Methods

    /// <summary>
    ///   Creates the node.
    /// </summary>
    /// <param name="parentNodes"> The parent nodes. </param>
    /// <param name="xElements"> The x elements. </param>
    /// <returns> int </returns>
    public virtual int CreateNode( TreeNodeCollection parentNodes, IEnumerable<XElement> xElements )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        int retCode = 0;
        foreach( var element in xElements )
        {
          TreeNode node = parentNodes.Add( element.Name.LocalName.Trim(), element.Name.LocalName.Trim() ?? "" );

          // Write the attributes for this element
          CreateNode( node.Nodes, element.Attributes() );
          
          // Attributes are added before child elements, so under each element its attribute nodes
          // come first. Node key and text are both the trimmed local name without namespace.
          CreateNode( node.Nodes, element.Elements() );

          if( node.Nodes.Count == 0 )
          {
            node.Tag = new TreeviewTag( element );
            // EnsureVisible expands every ancestor of a leaf.
            node.EnsureVisible();
          }
          else
          {
            node.Tag = new TreeviewTag( element );
          }

          retCode++;
        }

        return 0;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Creates the node.
    /// </summary>
    /// <param name="parentNodes"> The parent nodes. </param>
    /// <param name="xAttributes"> The x attributes. </param>
    /// <returns> int </returns>
    public virtual int CreateNode( TreeNodeCollection parentNodes, IEnumerable<XAttribute> xAttributes )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        foreach( var attribute in xAttributes )
        {
          // The control attributes stay on the element but never become tree nodes, so they cannot
          // be edited, renamed or deleted here. The match is case sensitive on the trimmed local
          // name.
          if( ( attribute.Name.LocalName.Trim() != addStr ) &&
              ( attribute.Name.LocalName.Trim() != delStr ) &&
              ( attribute.Name.LocalName.Trim() != encrStr ) )
          {
            TreeNode node = parentNodes.Add( attribute.Name.LocalName.Trim(), attribute.Name.LocalName.Trim() ?? "" );
            node.Tag = new TreeviewTag( attribute );
          }
        }

        return 0;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Enables or disables the configuration file selection.
    /// </summary>
    /// <param name="enable"> if set to <c>true</c> [enable]. </param>
    public virtual void EnableConfigFile( bool enable = true )
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        _showConfigFile = enable;
        DisplayField( this.txtConfigFilename, enable );
        DisplayField( this.lblConfigFile, enable );
        DisplayField( this.pbFileSelect, enable );
        // With the picker hidden, the user cannot leave the box to raise Validated, so the load is
        // run directly with whatever text it holds; empty text loads nothing.
        if( !enable )
        {
          TxtConfigFilename_Validated( txtConfigFilename, new EventArgs() );
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Loads the component.
    /// </summary>
    public virtual void InitComponent()
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        this.Text = "DRAVONIX - Configuration Editor";
        // Centres on the primary screen's work area. For example, a 1920-wide work area and an
        // 800-wide form give x = 560.
        this.Location = new Point( ( Screen.PrimaryScreen.WorkingArea.Width - this.Width ) / 2,
                                   (Screen.PrimaryScreen.WorkingArea.Height - this.Height)/2 );

        //  Clear label controls at startup.
        lblFieldDescription.Text = string.Empty;

        //  Set up control event handlers.
        pbCancel.Click          += PbCancel_Click;
        pbRefresh.Click         += PbRefresh_Click;
        pbSave.Click            += PbSave_Click;
        pbFileSelect.Click      += PbFileSelect_Click;
        tvXml.AfterLabelEdit    += TvXml_AfterLabelEdit;
        tvXml.AfterSelect       += TvXml_AfterSelect;
        tvXml.NodeMouseClick    += TvXml_NodeMouseClick;
        tvXml.ItemDrag          += TvXml_ItemDrag;
        tvXml.DragDrop          += TvXml_DragDrop;
        tvXml.DragEnter         += TvXml_DragEnter;
        txtFieldEntry.Validated += TxtFieldEntry_Validated;
        txtConfigFilename.Validated += TxtConfigFilename_Validated;

        cbCollapsall.CheckStateChanged += cbCollapsall_CheckedChanged;

        WriteLine( $"Filename = {_fileName}" );
        // Setting Text does not raise Validated, so the file loads when focus leaves the box, on
        // Reload, or here when the box is hidden.
        if( !string.IsNullOrEmpty( _fileName ) )
        {
          txtConfigFilename.Text = _fileName.Trim();
          if( !_showConfigFile )
          {
            TxtConfigFilename_Validated( txtConfigFilename, new EventArgs() );
          }
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }




    /// <summary>
    ///   Determines whether [is curent node editable] [the specified tree node].
    /// </summary>
    /// <param name="treeNode"> The tree node. </param>
    /// <returns>
    ///   <c>true</c> if [is curent node editable] [the specified tree node];
    ///   otherwise, <c>false</c>.
    /// </returns>
    public virtual bool IsCurentNodeEditable( TreeNode treeNode )
    {
      var tag = treeNode.Tag as TreeviewTag;

      try
      {
        // The XPath is resolved against the loaded XML, not the file. Any failure counts as not
        // editable: no tag, no match, or nothing loaded yet. XElement.Value is an empty string
        // rather than null for an empty element, so HasElements is what decides.
        var node = _configXml.XPathSelectElement( tag.XPath );
        if( ( node.Value != null ) && ( !node.HasElements ) )
        {
          return true;
        }

        return false;
      }
      catch( Exception )
      {
        return false;
      }
    }

    /// <summary>
    ///   Loads the configuration file.
    /// </summary>
    /// <param name="configFileInfo"> The configuration file information. </param>
    /// <param name="configFilenameBase"> The configuration filename base. </param>
    /// <exception cref="System.ArgumentNullException"> configFileInfo </exception>
    public virtual void LoadConfigFile( ConfigFileInfo configFileInfo, string configFilenameBase )
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        if( configFileInfo == null )
        {
          throw new ArgumentNullException( nameof( configFileInfo ) );
        }

        // A fresh Processor is used per load and disposed after. Load may resolve a different
        // name, which is read back so save targets the same file.
        using( var processor =
          new Processor( configFilenameBase, configFileInfo.Client, configFileInfo.Version, _gpAddIn ) )
        {
          processor.Load( _fileName );
          _fileName = processor.ConfigFileName;
          // Read must return an XElement; anything else throws InvalidCastException, which is
          // logged and rethrown.
          _configXml = (XElement)processor.Read();

          LoadTreeView();
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Loads the tree view.
    /// </summary>
    public virtual void LoadTreeView()
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // This also removes the designer's placeholder "Config" node.
        tvXml.Nodes.Clear();

        // The root element must carry Version and Client attributes; a missing one throws here and
        // the load fails.
        string version = _configXml.Attribute( "Version" ).Value.Trim();

        string client = _configXml.Attribute( "Client" ).Value.Trim();

        // The client node and the element nodes created next are siblings in tvXml.Nodes, with the
        // client node at index 0. The element nodes are not its children.
        var rootNode = tvXml.Nodes.Add( $"{client}" );
        rootNode.Tag = new TreeviewTag( _configXml );

        //  Create the tree view nodes
        CreateNode( tvXml.Nodes, _configXml.Elements() );

        tvXml.AllowDrop = true;

        // The checkbox starts checked, so a fresh load starts collapsed. This also undoes the
        // expansion that EnsureVisible caused on leaf nodes during CreateNode.
        if( cbCollapsall.Checked )
        {
          tvXml.CollapseAll();
        }
        else
        {
          tvXml.ExpandAll();
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }


    /// <summary>
    ///   Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    /// <returns> A <see cref="System.String" /> that represents this instance. </returns>
    public override string ToString()
    {
      return PropertiesToString( this );
    }

    #endregion

    #region Node Editing

    /// <summary>
    ///   Adds the new node.
    /// </summary>
    /// <param name="treeNode"> The tree node. </param>
    private void AddNewNode( TreeNode treeNode )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        string newNodeName = "NewNode";

        var     parentTag = treeNode.Tag as TreeviewTag;
        var     nodeValue = parentTag.Value as IEnumerable<XElement>;
        if( nodeValue.Count() != 0 )
        {
          // The new element is parsed from the text of the first element in the parent tag's
          // Value, so it is a detached copy with that element's attributes, children and values.
          // An empty Value adds nothing; a Value that is not IEnumerable<XElement> leaves
          // nodeValue null and throws.
          XElement newElement = XElement.Parse( nodeValue.First().ToString() );
          newElement.Name = newNodeName;
          CreateNode( treeNode.Nodes, new List<XElement> { newElement } );
          var newNode = treeNode.LastNode;

          //add xpath
          var newNodeTag = (TreeviewTag)newNode.Tag;
          if( newNode != null )
          {
            // The index counts all siblings named NewNode, the new one included. A second NewNode
            // under the same parent gets "NewNode[2]".
            int newNodeOccurances = treeNode.Nodes.Cast<TreeNode>().Where( r => r.Name == newNode.Name ).Count();
            newNodeTag.XPath = $"{parentTag.XPath}/{newNodeName}[{newNodeOccurances}]";
          }


          //Directs the user to the new node for naming/editing
          tvXml.SelectedNode = newNode;
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    #endregion

    #region Event handling

    /// <summary>
    ///   Processes clicks on the Close button.
    /// </summary>
    /// <param name="sender"> Event originator </param>
    /// <param name="e"> Event arguments </param>
    public virtual void PbCancel_Click( object sender, EventArgs e )
    {
      Close();
    }

    /// <summary>
    ///   Processes clicks on the file select button.
    /// </summary>
    /// <param name="sender"> Event originator </param>
    /// <param name="e"> Event arguments </param>
    public virtual void PbFileSelect_Click( object sender, EventArgs e )
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // The dialog starts in the folder of the executing assembly.
        string strtupPath = Combine( GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location ) );
        using( var ofd = new OpenFileDialog() )
        {
          ofd.CheckFileExists = true;
          ofd.CheckPathExists = true;
          ofd.DefaultExt      = ".Xml";
          ofd.InitialDirectory = strtupPath;
          ofd.Multiselect      = false;
          ofd.RestoreDirectory = true;
          ofd.Title            = "Select Config Xml File:";
          ofd.Filter           = "Config Files| *Config.Xml;*.Xml|All Files|*.*";
          ofd.FilterIndex      = 0;
          if( ofd.ShowDialog() == DialogResult.OK )
          {
            // The file loads when focus leaves the box and Validated fires, not here.
            txtConfigFilename.Text = ofd.FileName.Trim();
            txtConfigFilename.Focus();
          }
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Processes clicks on the Reload button.
    /// </summary>
    /// <param name="sender"> Event originator </param>
    /// <param name="e"> Event arguments </param>
    public virtual void PbRefresh_Click( object sender, EventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Reloading discards unsaved tree edits and rebuilds every tag from the file.
        LoadConfigFile( _configFileInfo, _configFileBaseName );
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the Click event of the pbSave control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="EventArgs" /> instance containing the event data. </param>
    public virtual void PbSave_Click( object sender, EventArgs e )
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Save reloads the file into a new Processor and writes only differences from the tree
        // into it.
        using( var configProcessor =
          new Processor( _configFileBaseName, _configFileInfo.Client, _configFileInfo.Version, _gpAddIn ) )
        {
          configProcessor.Load( _fileName );

          //  save the attributes of the root config node
          tvXml.Nodes.Cast<TreeNode>().IsEmpty( false, (string)null ).ForEach( r => SaveNode( configProcessor, r.Nodes ) );

          //  Delete value of any removed element
          if( _deletedElements.Count() != 0 )
          {
            // Deletions run after all writes. The list is emptied once the save has completed;
            // DeleteXpathFromXdoc skips any path that no longer resolves.
            _deletedElements.ForEach( r => DeleteXpathFromXdoc( configProcessor, r ) );
          }
        }

        _deletedElements.Clear();

        // Raised only after the processor is disposed and every write and delete succeeded; any
        // exception skips it and the message.
        SavedData?.Invoke( this, new EventArgs() );

        MessageBox.Show( "Configuration Saved.",
                         Descriptor.Messages.CaptionInformation,
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Information,
                         MessageBoxDefaultButton.Button1 );
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Collapses/Expands all tree-nodes
    /// </summary>
    /// <param name="sender"> </param>
    /// <param name="e"> </param>
    private void cbCollapsall_CheckedChanged( object sender, EventArgs e )
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        if( tvXml.Nodes.Count == 0 )
        {
          return;
        }

        if( cbCollapsall.Checked )
        {
          foreach( TreeNode tn in tvXml.Nodes )
          {
            tn.Collapse( true );
          }
        }
        else
        {
          tvXml.Nodes[ 1 ].ExpandAll();
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the Click event of the mnuAdd control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="EventArgs" /> instance containing the event data. </param>
    public virtual void MnuAdd_Click( object sender, EventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Set by NodeMouseClick and cleared after use, so a later menu click without a new node
        // click does nothing.
        if( _currentTreeNode == null )
        {
          return;
        }

        AddNewNode( _currentTreeNode );
        _currentTreeNode = null;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the Click event of the mnuDelete control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="EventArgs" /> instance containing the event data. </param>
    public virtual void MnuDelete_Click( object sender, EventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        if( tvXml.SelectedNode == null )
        {
          // Thrown to reach the catch below, which shows the standard error message.
          throw new NullReferenceException( "SelectedNode return null" );
        }

        // The XPath is kept because save only walks nodes still in the tree, so a removed element
        // would stay in the file unless its path is applied as a deletion.
        if( tvXml.SelectedNode.Tag != null )
        {
          var tag = tvXml.SelectedNode.Tag as TreeviewTag;
          _deletedElements.Add( tag.XPath );
        }

        // Delete the node
        tvXml.SelectedNode.Remove();
        tvXml.Refresh();
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the AfterLabelEdit event of the tvXml control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="NodeLabelEditEventArgs" /> instance containing the event data. </param>
    public virtual void TvXml_AfterLabelEdit( object sender, NodeLabelEditEventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Check the old label and prior comparison of new label to ensure it's valid.
        if( e.Label != null )
        {
          if( e.Label.Length > 0 )
          {
            // '@' and '.' have meaning in an XPath step, and the label becomes part of the node's
            // stored XPath.
            if( e.Label.IndexOfAny( new char[] { '@', '.', ',', '!' } ) == -1 )
            {
              e.Node.EndEdit( false );

              // Update the tags xpath
              if( e.Node.Tag != null )
              {
                ( e.Node.Tag as TreeviewTag ).XPath = RenameXpath( e.Node, e.Node.Name, e.Label );
              }

              //Rename the node in the TreeView with the new entry
              e.Node.Name = e.Label;
            }
            else
            {
              e.CancelEdit = true;
              MessageBox.Show( "Invalid tree node label.\nThe invalid characters are: '@','.', ',', '!'", "Node Label Edit" );
              // Reopening the edit lets the user correct the label instead of losing it.
              e.Node.BeginEdit();
            }
          }
          else
          {
            e.CancelEdit = true;
            MessageBox.Show( "Invalid tree node label.\nThe label cannot be blank", "Node Label Edit" );
            e.Node.BeginEdit();
          }
        } //Not handling edits that result in an unchanged label.
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the AfterSelect event of the tvXml control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="TreeViewEventArgs" /> instance containing the event data. </param>
    public virtual void TvXml_AfterSelect( object sender, TreeViewEventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Return if no node is selected
        if( tvXml.SelectedNode.Index == -1 )
        {
          return;
        }

        // Disabling first clears the entry box, so a node that is not a leaf never shows the
        // previous node's value.
        EnableDataEntry( false );
        var node = tvXml.SelectedNode;
        if( IsCurentNodeEditable( node ) )
        {
          EnableDataEntry( true );
          //  Set the label control text
          lblFieldDescription.Text                      = node.Text.Trim() + ":";
          // Display passes the stored value through Decrypt with its tag; TxtFieldEntry_Validated
          // applies Encrypt with the same tag on the way back, so the tag always holds the stored
          // form.
          this.txtFieldEntry.Text = ( node.Tag as TreeviewTag ).Value.ToString().Decrypt( node.Tag as TreeviewTag ).ConvertToUnsecureString();

          return;
        }

        // Catches childless nodes whose XPath is not in the loaded XML, such as nodes added since
        // the last load. Top-level nodes never take this branch.
        if( ( node.Parent != null ) && ( node.Nodes.Count == 0 ) )
        {
          EnableDataEntry( true );
          //  Set the label control text
          lblFieldDescription.Text = node.Text.Trim() + ":";

          txtFieldEntry.Text = ( node.Tag as TreeviewTag ).Value.ToString().Decrypt( node.Tag as TreeviewTag ).ConvertToUnsecureString();
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the DragDrop event of the tvXml control.
    ///   Move a node from one point to another, either in the same level or move from one level to another.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="DragEventArgs" /> instance containing the event data. </param>
    public virtual void TvXml_DragDrop( object sender, DragEventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        //verify that the drag being received is a tree node
        if( e.Data.GetDataPresent( "System.Windows.Forms.TreeNode", false ) )
        {
          //  Retrieve the client coordinates of the drop location.
          Point targetPoint = ( (TreeView)sender ).PointToClient( new Point( e.X, e.Y ) );

          // Retrieve the target node. It is the node we will be making a
          // copy of the source node under.
          TreeNode targetNode = ( (TreeView)sender ).GetNodeAt( targetPoint );

          // Retrieve the dragged node # the Data property of the DragEventArgs instance DraggedNode is
          // derived from the (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
          TreeNode draggedNode = (TreeNode)e.Data.GetData( "System.Windows.Forms.TreeNode" );

          // Confirm that the node at the drop location is in the same tree view as the dragged node.
          if( targetNode.TreeView == draggedNode.TreeView )
          {
            //All drags are not equal.  You can only drag an element node to sit with other element nodes.
            //Attributes always stay "glued/attached" to their parent element node.
            //--> in other words they are not allowed to be dragged so this control will always be of type element.

            //Pull the node
            TreeNode parent = draggedNode.Parent;
            var treeView = targetNode.TreeView;

            //Here is the plan:
            //1. Check to see if the dragged node and where it is being dragged to are in the same tree branch
            //2. If they are then move it to position 0 and then move it down [dragindex-dropindex] number of times....that will keep everything sorted properly
            //3. If they are not....then detach the node from one location and reattach it to another.
            //  - this will mean rewriting the xpath for the first and second branch
            //  - rewriting of the xpath for the second branch can utilize the same functionality as #2
            if( parent != null )
            {
              // Worked example with siblings A, B, C, D. Dragging D (index 3) onto B (index 1)
              // removes index 3 and inserts at 2, giving A, B, D, C. Dragging A (index 0) onto C
              // (index 2) removes index 0 and inserts at 2 in the shortened list, giving B, C, A,
              // D. Either way the node lands just after the target. If the target has another
              // parent, IndexOf gives -1 and the dragged node goes to index 0 of its own parent,
              // so it never leaves that parent here.
              int targetIndex = parent.Nodes.IndexOf( targetNode );
              int draggedIndex = parent.Nodes.IndexOf( draggedNode );

              //If you want to move it to position 0 make sure you check to see if the first item was already selected.
              if( targetNode == draggedNode.Parent )
              {
                parent.Nodes.RemoveAt( draggedIndex );
                parent.Nodes.Insert( 0, draggedNode );
              }
              else if( targetIndex < draggedIndex )
              {
                parent.Nodes.RemoveAt( draggedIndex );
                parent.Nodes.Insert( targetIndex + 1, draggedNode );
              }
              else
              {
                parent.Nodes.RemoveAt( draggedIndex );
                parent.Nodes.Insert( targetIndex, draggedNode );
              }

              // Update the xpaths of the dragged node and its identically named siblings
              RenameXpath( parent.Nodes, draggedNode.Name, draggedIndex, targetIndex );
            }
            else if( treeView != null && treeView.Nodes.Contains( targetNode ) )
            {
              //Move branches/nodes up and down the root branch
              int draggedIndex = treeView.Nodes.IndexOf( draggedNode );
              if( draggedIndex < treeView.Nodes.Count - 1 )
              {
                treeView.Nodes.RemoveAt( draggedIndex );
                treeView.Nodes.Insert( draggedIndex + 1, draggedNode );
              }
            }
          }
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the DragEnter event of the tvXml control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="DragEventArgs" /> instance containing the event data. </param>
    public virtual void TvXml_DragEnter( object sender, DragEventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Without an Effect other than None, WinForms never raises DragDrop.
        e.Effect = DragDropEffects.Move;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the ItemDrag event of the tvXml control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="ItemDragEventArgs" /> instance containing the event data. </param>
    public virtual void TvXml_ItemDrag( object sender, ItemDragEventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        //  Use the Move effect when any other drop effect is valid for the source.
        tvXml.DoDragDrop( e.Item, DragDropEffects.Move );
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the NodeMouseClick event of the tvXml control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="TreeNodeMouseClickEventArgs" /> instance containing the event data. </param>
    public virtual void TvXml_NodeMouseClick( object sender, TreeNodeMouseClickEventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // A fresh menu is built on every click. It becomes the form's menu only on a right click
        // over a tagged node. Add follows the node's own tag; Delete and Rename follow the flags
        // on the parent of the selected node.
        var contextStripMenu = new ContextMenuStrip();
        var mnuDelete        = new ToolStripMenuItem( "Delete" );
        var mnuAdd           = new ToolStripMenuItem( "Add" );
        var mnuRename        = new ToolStripMenuItem( "Rename" );
        mnuDelete.Click += MnuDelete_Click;
        mnuAdd.Click    += MnuAdd_Click;
        mnuRename.Click += MnuRename_Click;

        // Kept for any button so Add and Rename act on the last clicked node.
        _currentTreeNode = e.Node;
        if( e.Button == MouseButtons.Right )
        {
          tvXml.SelectedNode = e.Node;
        }

        if( ( e.Button == MouseButtons.Right ) && ( e.Node.Tag != null ) )
        {
          var tag = e.Node.Tag as TreeviewTag;
          if( tag.AddAllowed && IsDeleteable() )
          {
            contextStripMenu.Items.Add( mnuAdd );
            contextStripMenu.Items.Add( mnuDelete );
          }
          else if( IsDeleteable() )
          {
            contextStripMenu.Items.Add( mnuDelete );
          }
          else if( tag.AddAllowed )
          {
            contextStripMenu.Items.Add( mnuAdd );
          }

          if( IsRenamable() )
          {
            contextStripMenu.Items.Add( mnuRename );
          }

          ContextMenuStrip = contextStripMenu;
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the Click event of the mnuRename control.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="EventArgs" /> instance containing the event data. </param>
    private void MnuRename_Click( object sender, EventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Top-level nodes cannot be renamed.
        if( ( _currentTreeNode == null ) || ( _currentTreeNode.Parent == null ) )
        {
          return;
        }

        tvXml.LabelEdit = true;
        if( !tvXml.SelectedNode.IsEditing )
        {
          tvXml.SelectedNode.BeginEdit();
        }

        _currentTreeNode = null;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    ///   Handles the KeyDown event of the tvXml control.
    ///   Handle key-down events to allow users to move an element and all its children up and down the tree (I was going
    ///   to do all node
    ///   types but the others moved position anyway so didn't know if it was needed) to allow for a sort.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The <see cref="KeyEventArgs" /> instance containing the event data. </param>
    private void TvXml_KeyDown( object sender, KeyEventArgs e )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        TreeNode selectedNode = tvXml.SelectedNode;
        if( selectedNode == null )
        {
          return;
        }

        if( ( selectedNode == selectedNode.Parent.FirstNode ) ||
            ( selectedNode == selectedNode.Parent.LastNode ) )
        {
          System.Media.SystemSounds.Beep.Play();
          return;
        }

        //  Move node item down.
        if( ( e.KeyCode == Keys.Control ) && ( e.Modifiers == Keys.Down ) )
        {
          MoveDown( selectedNode, true );
        }

        //  Move node item up.
        else if( ( e.KeyCode == Keys.Control ) && ( e.Modifiers == Keys.Up ) )
        {
          //  This method only handles selected node when it has a sibling.
          //   Select node cannot be first node.
          MoveUp( selectedNode, true );
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    /// <summary>
    /// Handles the Validated event of the txtFieldEntry control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    public virtual void TxtFieldEntry_Validated(object sender, EventArgs e)
    {
      WriteLine($"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}");
      try
      {
        if (tvXml.SelectedNode.Index == -1)
          return; // No entry is yet selected
        
        // An empty box is ignored, so a value cannot be cleared to empty from here.
        if (string.IsNullOrEmpty(txtFieldEntry.Text))
          return;

        _currentNodeTag = (TreeviewTag)tvXml.SelectedNode.Tag;
        _currentNodeTag.Value = txtFieldEntry.Text.Encrypt(_currentNodeTag);
        tvXml.SelectedNode.Tag = _currentNodeTag.Clone();
      }
      catch (Exception ex)
      {
        ex.WriteLineException();
        StandardErrorMessage(ex, false);
      }
    }

    /// <summary>
    /// Handles the Validated event of the txtConfigFilename control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    void TxtConfigFilename_Validated( object sender, EventArgs e )
    {
      WriteLine( $"{DateTime.Now:MM/dd/yyyy HH:mm:ss}\t{Messages.LogStartMethod}, " +
                 $"{GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );

      try
      {
        // Also called from EnableConfigFile, with the text box as sender.
        var textBox = sender as TextBox;
        if( string.IsNullOrEmpty( textBox.Text ) )
        {
          return;
        }

        // Every Validated reloads from disk, even for an unchanged name, discarding unsaved tree
        // edits.
        _fileName = textBox.Text;
        LoadConfigFile( _configFileInfo, _configFileBaseName );
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        StandardErrorMessage( ex, false );
      }
    }

    #endregion

    #region Support methods

    /// <summary>
    ///   Create the xml path to the node
    /// </summary>
    /// <param name="node"> </param>
    /// <returns> </returns>
    public virtual string CreateNodePath( TreeNode node )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        // Only ancestor Names go into the path; the node itself is left out. A node C under B
        // under A gives "/Config/A/B".
        var path = new List<string>();
        var parentNode = node.Parent;
        while( parentNode != null )
        {
          path.Add( parentNode.Name );
          parentNode = parentNode.Parent ?? null;
        }

        path.Reverse();
        string[] nodeLoc = path.ToArray();

        return "/Config/" + string.Join( "/", nodeLoc );
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Deletes the element from the configuration application settings file
    /// </summary>
    /// <param name="configProcessor"> </param>
    /// <param name="xPath"> </param>
    public virtual void DeleteXpathFromXdoc( Processor configProcessor, string xPath )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        object nodeValue = configProcessor.Get( xPath );

        // Check to see if there is an existing node..not in the event of an add
        // that doesn't change any updated elements
        if( nodeValue == null )
        {
          return;
        }

        // Delete the node.
        configProcessor.Delete( xPath );
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Enables \ disables the data entry.
    /// </summary>
    /// <param name="enable"> </param>
    public virtual void EnableDataEntry( bool enable )
    {
      lblFieldDescription.Visible = enable;
      lblFieldDescription.Enabled = enable;

      txtFieldEntry.Visible = enable;
      txtFieldEntry.Enabled = enable;
      // Clearing the text does not raise Validated, so the node's value is untouched.
      if( !enable )
      {
        // Clear the txtbox
        txtFieldEntry.Text = string.Empty;
      }
    }

    /// <summary>
    ///   Determines whether this instance is deleteable.
    /// </summary>
    /// <returns> Boolean </returns>
    public virtual bool IsDeleteable()
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        var tag = tvXml.SelectedNode?.Parent?.Tag as TreeviewTag;
        return ( tag != null ) && tag.DeleteAllowed;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Moves the node one place up among its siblings and renumbers the xpaths of its
    ///   identically named siblings.
    /// </summary>
    public virtual void MoveUp( TreeNode node, bool select )
    {
      MoveNode( node, -1, select );
    }

    /// <summary>
    ///   Moves the node one place down among its siblings and renumbers the xpaths of its
    ///   identically named siblings.
    /// </summary>
    public virtual void MoveDown( TreeNode node, bool select )
    {
      MoveNode( node, 1, select );
    }

    private void MoveNode( TreeNode node, int offset, bool select )
    {
      var nodes    = node.Parent?.Nodes ?? node.TreeView.Nodes;
      int oldIndex = nodes.IndexOf( node );
      int newIndex = oldIndex + offset;
      if( ( newIndex < 0 ) || ( newIndex >= nodes.Count ) )
      {
        return;
      }

      nodes.RemoveAt( oldIndex );
      nodes.Insert( newIndex, node );
      RenameXpath( nodes, node.Name, oldIndex, newIndex );

      if( select )
      {
        node.TreeView.SelectedNode = node;
      }
    }

    /// <summary>
    ///   Determines whether this instance is movable.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if this instance is movable; otherwise, <c>false</c>.
    /// </returns>
    public virtual bool IsMovable()
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        var tag = tvXml.SelectedNode.Parent.Tag as TreeviewTag;
        return tag.AddAllowed;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Determines whether this instance is renamable.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if this instance is renamable; otherwise, <c>false</c>.
    /// </returns>
    public virtual bool IsRenamable()
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        var tag = tvXml.SelectedNode?.Parent?.Tag as TreeviewTag;
        return ( tag != null ) && tag.AddAllowed;
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    /// Renames a single node's xpath
    /// </summary>
    /// <param name="node">
    /// The tree node
    /// </param>
    /// <param name="oldName">
    /// The old name
    /// </param>
    /// <param name="newName">
    /// The new name
    /// </param>
    /// <returns>
    /// The renamed xpath.
    /// </returns>
    public virtual string RenameXpath( TreeNode node, string oldName, string newName )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        if( node.Tag == null )
        {
          return null;
        }

        // The XPath's last step must carry an index such as "Server[2]". Without '[' Substring
        // gets -1 and throws. The node must also have a parent. Worked example: renaming
        // ".../Servers[1]/Server[2]" to Host while one sibling is already named Host counts that
        // one Host and returns ".../Servers[1]/Host[2]".
        string[] path = ( node.Tag as TreeviewTag ).XPath.Split( '/' );
        string   nodeName = ( (IEnumerable<string>)path ).Last();
        path = path.RemoveAt( path.Length - 1 );
        nodeName = nodeName.Substring( 0, nodeName.IndexOf( '[' ) ).Replace( oldName, newName );

        //Need to find how many occurances of exactly the same name there are so I can give them a number to increment the xpath
        int nodeOccurances = node.Parent.Nodes.Cast<TreeNode>().Where( r => r.Name == nodeName ).Count();

        return $"{string.Join( "/", path )}/{nodeName}[{nodeOccurances + 1}]";
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    /// Renumbers the xpaths of the identically named nodes on a branch
    /// </summary>
    /// <param name="treeNodes">
    /// The nodes of the branch
    /// </param>
    /// <param name="newNodeName">
    /// The node name
    /// </param>
    /// <param name="oldIndex">
    /// The old index
    /// </param>
    /// <param name="newIndex">
    /// The new index
    /// </param>
    public virtual void RenameXpath(
      TreeNodeCollection treeNodes, string newNodeName, int oldIndex, int newIndex )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        //Need to find how many occurances of exactly the same name there are so I can give them a number to increment the xpath
        int duplicateNodeCount =
          treeNodes.Cast<TreeNode>().Where( r => r.Name == newNodeName ).Count();

        //If duplicateNodeCount == 1 then no need to mess around with xpaths because it was just added and was already updated
        if( duplicateNodeCount <= 1 )
        {
          return;
        }

        int nodeCounter = 0;

        // Need to make sure nodes are selected sorted by index -- it is currently by appearance but that's NOT guranteed because they can be dragged out of order.
        foreach( var node in treeNodes.Cast<TreeNode>().Where( r => r.Name == newNodeName ).OrderBy( r => r.Index ) )
        {
          nodeCounter++;
          if( node.Tag != null )
          {
            var       tag     = node.Tag as TreeviewTag;
            var       xpath   = tag.XPath;
            string[]  path    = xpath.Split( '/' );
            string lastNode = ( (IEnumerable<string>)path ).Last();
            path = path.RemoveAt( path.Length - 1 );
            lastNode = lastNode.Substring( 0, lastNode.IndexOf( '[' ) );

            tag.XPath = $"{string.Join( "/", path )}/{lastNode}[{nodeCounter}]";
          }
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    /// <summary>
    ///   Saves the node.
    /// </summary>
    /// <param name="configProcessor"> </param>
    /// <param name="nodes"> </param>
    public virtual void SaveNode( Processor configProcessor, TreeNodeCollection nodes )
    {
      WriteLine( $"{Messages.LogStartMethod}, {GetCurrentMethod().Name}, {GetCurrentMethod().DeclaringType}" );
      try
      {
        foreach( TreeNode node in nodes )
        {
          string parentPath = string.Empty;
          if( ( node.Parent != null ) && ( node.Parent.Tag != null ) )
          {
            parentPath = ( node.Parent.Tag as TreeviewTag ).XPath;
          }
          // Every node reached here must carry a TreeviewTag; a node without one throws on
          // TagType.
          var tag = node.Tag as TreeviewTag;

          // A node's subtree is saved before the node itself, so the attribute nodes of an element
          // are handled before the element's own value.
          SaveNode( configProcessor, node.Nodes );

          switch( tag.TagType )
          {
            
            case XmlNodeType.Element:

              // Only save values on nodes that don't have child nodes
              if( IsCurentNodeEditable( node ) )
              {
                // A value is written only when the file lacks the path or its text differs, so
                // unchanged values are never rewritten. The comparison uses the tag's stored
                // value, which is the form produced by Encrypt.
                string pathValue = tag.XPath;
                object configValue  = configProcessor.Get( pathValue );
                if( configValue == null )
                {
                  configProcessor.Write( pathValue, tag.Value.ToString() );
                }
                else if( configValue.ToString() != tag.Value.ToString() )
                {
                  configProcessor.Write( pathValue, tag.Value.ToString() );
                }
              }
              else if( node.Nodes.Count == 0 )
              {
                //Write it to  the location..you CAN move elements without children so need to update their location in the xml.
                string pathValue = tag.XPath;
                object configValue  = configProcessor.Get( pathValue );
                if( configValue == null )
                {
                  configProcessor.Write( pathValue, tag.Value.ToString() );
                }
                else if( configValue.ToString() != tag.Value.ToString() )
                {
                  configProcessor.Write( pathValue, tag.Value.ToString() );
                }
              }

              break;
            case XmlNodeType.Attribute:
              if( node.Nodes.Count == 0 )
              {
                string parent      = parentPath;
                object  configValue = configProcessor.Get( parent, node.Name );
                // A missing attribute is only created when its parent element is also missing from
                // the file. The write then places it using the parent node's index among its
                // siblings.
                if( configValue == null )
                {
                  // Write attributes for new nodes after the new node is written
                  if( configProcessor.Get( parentPath ) == null )
                  {
                    configProcessor.Write( parent, node.Name, tag.Value.ToString(),
                      node.Parent.Index );
                  }
                }
                else if( configValue.ToString() != tag.Value.ToString() )
                {
                  configProcessor.Write( parent, node.Name, tag.Value.ToString() );
                }
              }


              break;
            // All other node types are ignored on save.
            case XmlNodeType.None:
              break;
            case XmlNodeType.Text:
              break;
            case XmlNodeType.CDATA:
              break;
            case XmlNodeType.EntityReference:
              break;
            case XmlNodeType.Entity:
              break;
            case XmlNodeType.ProcessingInstruction:
              break;
            case XmlNodeType.Comment:
              break;
            case XmlNodeType.Document:
              break;
            case XmlNodeType.DocumentType:
              break;
            case XmlNodeType.DocumentFragment:
              break;
            case XmlNodeType.Notation:
              break;
            case XmlNodeType.Whitespace:
              break;
            case XmlNodeType.SignificantWhitespace:
              break;
            case XmlNodeType.EndElement:
              break;
            case XmlNodeType.EndEntity:
              break;
            case XmlNodeType.XmlDeclaration:
              break;
          }
        }
      }
      catch( Exception ex )
      {
        ex.WriteLineException();
        throw;
      }
    }

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panel1;
    private Button pbFileSelect;
    private TextBox txtConfigFilename;
    private Label lblConfigFile;
    private Panel panel2;
    private TextBox txtFieldEntry;
    private Label lblFieldDescription;
    private Panel controlPanel;
    private Button pbCancel;
    private Button pbRefresh;
    private Button pbSave;
    internal TreeView tvXml;
    internal CheckBox cbCollapsall;

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }

      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      TreeNode treeNode1 = new TreeNode( "Config" );
      ComponentResourceManager resources = new ComponentResourceManager( typeof( ConfigEditor ) );
      this.tableLayoutPanel1   = new TableLayoutPanel();
      this.panel1              = new Panel();
      this.cbCollapsall        = new CheckBox();
      this.pbFileSelect        = new Button();
      this.txtConfigFilename   = new TextBox();
      this.lblConfigFile       = new Label();
      this.tvXml               = new TreeView();
      this.panel2              = new Panel();
      this.txtFieldEntry       = new TextBox();
      this.lblFieldDescription = new Label();
      this.controlPanel        = new Panel();
      this.pbCancel            = new Button();
      this.pbRefresh           = new Button();
      this.pbSave              = new Button();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.controlPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
      this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 50F ) );
      this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 1 );
      this.tableLayoutPanel1.Controls.Add( this.tvXml, 0, 2 );
      this.tableLayoutPanel1.Controls.Add( this.panel2, 1, 2 );
      this.tableLayoutPanel1.Controls.Add( this.controlPanel, 0, 0 );
      this.tableLayoutPanel1.Dock     = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point( 0, 0 );
      this.tableLayoutPanel1.Margin   = new Padding( 2 );
      this.tableLayoutPanel1.Name     = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 29F ) );
      this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 14F ) );
      this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 86F ) );
      this.tableLayoutPanel1.Size     = new Size( 740, 494 );
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // panel1
      // 
      this.tableLayoutPanel1.SetColumnSpan( this.panel1, 2 );
      this.panel1.Controls.Add( this.cbCollapsall );
      this.panel1.Controls.Add( this.pbFileSelect );
      this.panel1.Controls.Add( this.txtConfigFilename );
      this.panel1.Controls.Add( this.lblConfigFile );
      this.panel1.Dock     = DockStyle.Fill;
      this.panel1.Location = new Point( 2, 31 );
      this.panel1.Margin   = new Padding( 2 );
      this.panel1.Name     = "panel1";
      this.panel1.Size     = new Size( 736, 61 );
      this.panel1.TabIndex = 0;
      // 
      // cbCollapsall
      // 
      this.cbCollapsall.AutoSize                = true;
      this.cbCollapsall.Checked                 = true;
      this.cbCollapsall.CheckState              = CheckState.Checked;
      this.cbCollapsall.Location                = new Point( 10, 41 );
      this.cbCollapsall.Margin                  = new Padding( 2 );
      this.cbCollapsall.Name                    = "cbCollapsall";
      this.cbCollapsall.Size                    = new Size( 86, 17 );
      this.cbCollapsall.TabIndex                = 3;
      this.cbCollapsall.Text                    = "Collapse All?";
      this.cbCollapsall.UseVisualStyleBackColor = true;
      this.cbCollapsall.CheckedChanged         += new EventHandler( this.cbCollapsall_CheckedChanged );
      // 
      // pbFileSelect
      // 
      this.pbFileSelect.FlatStyle               = FlatStyle.Popup;
      this.pbFileSelect.Image                   = global::EvtaNex.Common.Properties.Resources.Field_Lookup;
      this.pbFileSelect.Location                = new Point( 550, 17 );
      this.pbFileSelect.Margin                  = new Padding( 2 );
      this.pbFileSelect.Name                    = "pbFileSelect";
      this.pbFileSelect.Size                    = new Size( 18, 19 );
      this.pbFileSelect.TabIndex                = 2;
      this.pbFileSelect.UseVisualStyleBackColor = true;
      // 
      // txtConfigFilename
      // 
      this.txtConfigFilename.Location = new Point( 104, 17 );
      this.txtConfigFilename.Margin   = new Padding( 2 );
      this.txtConfigFilename.Name     = "txtConfigFilename";
      this.txtConfigFilename.Size     = new Size( 448, 20 );
      this.txtConfigFilename.TabIndex = 1;
      // 
      // lblConfigFile
      // 
      this.lblConfigFile.AutoSize = true;
      this.lblConfigFile.Location = new Point( 8, 19 );
      this.lblConfigFile.Margin   = new Padding( 2, 0, 2, 0 );
      this.lblConfigFile.Name     = "lblConfigFile";
      this.lblConfigFile.Size     = new Size( 92, 13 );
      this.lblConfigFile.TabIndex = 0;
      this.lblConfigFile.Text     = "Select Config File:";
      // 
      // tvXml
      // 
      this.tvXml.Dock     = DockStyle.Fill;
      this.tvXml.Location = new Point( 2, 96 );
      this.tvXml.Margin   = new Padding( 2 );
      this.tvXml.Name     = "tvXml";
      treeNode1.Name      = "NodeRoot";
      treeNode1.Text      = "Config";
      this.tvXml.Nodes.AddRange( new TreeNode[] { treeNode1 } );
      this.tvXml.Size     = new Size( 366, 396 );
      this.tvXml.TabIndex = 1;
      // 
      // panel2
      // 
      this.panel2.Controls.Add( this.txtFieldEntry );
      this.panel2.Controls.Add( this.lblFieldDescription );
      this.panel2.Dock     = DockStyle.Fill;
      this.panel2.Location = new Point( 372, 96 );
      this.panel2.Margin   = new Padding( 2 );
      this.panel2.Name     = "panel2";
      this.panel2.Size     = new Size( 366, 396 );
      this.panel2.TabIndex = 2;
      // 
      // txtFieldEntry
      // 
      this.txtFieldEntry.Location = new Point( 19, 33 );
      this.txtFieldEntry.Margin   = new Padding( 2 );
      this.txtFieldEntry.Name     = "txtFieldEntry";
      this.txtFieldEntry.Size     = new Size( 342, 20 );
      this.txtFieldEntry.TabIndex = 1;
      // 
      // lblFieldDescription
      // 
      this.lblFieldDescription.AutoSize = true;
      this.lblFieldDescription.Location = new Point( 16, 17 );
      this.lblFieldDescription.Margin   = new Padding( 2, 0, 2, 0 );
      this.lblFieldDescription.Name     = "lblFieldDescription";
      this.lblFieldDescription.Size     = new Size( 35, 13 );
      this.lblFieldDescription.TabIndex = 0;
      this.lblFieldDescription.Text     = "label2";
      // 
      // controlPanel
      // 
      this.controlPanel.BorderStyle = BorderStyle.FixedSingle;
      this.tableLayoutPanel1.SetColumnSpan( this.controlPanel, 2 );
      this.controlPanel.Controls.Add( this.pbCancel );
      this.controlPanel.Controls.Add( this.pbRefresh );
      this.controlPanel.Controls.Add( this.pbSave );
      this.controlPanel.Dock     = DockStyle.Fill;
      this.controlPanel.Location = new Point( 2, 2 );
      this.controlPanel.Margin   = new Padding( 2 );
      this.controlPanel.Name     = "controlPanel";
      this.controlPanel.Size     = new Size( 736, 25 );
      this.controlPanel.TabIndex = 3;
      // 
      // pbCancel
      // 
      this.pbCancel.Image                   = global::EvtaNex.Common.Properties.Resources.Toolbar_Cancel;
      this.pbCancel.ImageAlign              = ContentAlignment.MiddleLeft;
      this.pbCancel.Location                = new Point( 148, 2 );
      this.pbCancel.Margin                  = new Padding( 2 );
      this.pbCancel.Name                    = "pbCancel";
      this.pbCancel.Size                    = new Size( 68, 20 );
      this.pbCancel.TabIndex                = 2;
      this.pbCancel.Text                    = "Cancel";
      this.pbCancel.TextAlign               = ContentAlignment.MiddleRight;
      this.pbCancel.UseVisualStyleBackColor = true;
      // 
      // pbRefresh
      // 
      this.pbRefresh.Image                   = global::EvtaNex.Common.Properties.Resources.Toolbar_Redisplay;
      this.pbRefresh.ImageAlign              = ContentAlignment.MiddleLeft;
      this.pbRefresh.Location                = new Point( 75, 2 );
      this.pbRefresh.Margin                  = new Padding( 2 );
      this.pbRefresh.Name                    = "pbRefresh";
      this.pbRefresh.Size                    = new Size( 68, 20 );
      this.pbRefresh.TabIndex                = 1;
      this.pbRefresh.Text                    = "Reload";
      this.pbRefresh.TextAlign               = ContentAlignment.MiddleRight;
      this.pbRefresh.UseVisualStyleBackColor = true;
      // 
      // pbSave
      // 
      this.pbSave.Image                   = global::EvtaNex.Common.Properties.Resources.ok_icon_16x16;
      this.pbSave.ImageAlign              = ContentAlignment.MiddleLeft;
      this.pbSave.Location                = new Point( 2, 2 );
      this.pbSave.Margin                  = new Padding( 2 );
      this.pbSave.Name                    = "pbSave";
      this.pbSave.Size                    = new Size( 68, 20 );
      this.pbSave.TabIndex                = 0;
      this.pbSave.Text                    = "Save";
      this.pbSave.TextAlign               = ContentAlignment.MiddleRight;
      this.pbSave.UseVisualStyleBackColor = true;
      // 
      // ConfigEditor
      // 
      this.AutoScaleDimensions = new SizeF( 6F, 13F );
      this.AutoScaleMode       = AutoScaleMode.Font;
      this.ClientSize          = new Size( 740, 494 );
      this.Controls.Add( this.tableLayoutPanel1 );
      this.Icon   = (Icon)resources.GetObject( "$this.Icon" );
      this.Margin = new Padding( 2 );
      this.Name   = "ConfigEditor";
      this.Text   = "ConfigEditor";
      this.tableLayoutPanel1.ResumeLayout( false );
      this.panel1.ResumeLayout( false );
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout( false );
      this.panel2.PerformLayout();
      this.controlPanel.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    #endregion

  }
}
