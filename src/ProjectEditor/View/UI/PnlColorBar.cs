/*
 * A WinForms panel that lets the user pick two color bars from two list boxes, choose whether the
 * bar sits on the gripper or the tail, and edit a wide-tolerance value. The constructor builds the
 * child controls and connects the gripper and tail buttons of both gripper-tail panels to handlers
 * that record the location. It also re-raises the tolerance panel's ValueUpdated as its own event.
 * UpdateApplicationType sets the flag that decides which gripper-tail panel is visible and which
 * one GripperTailView returns, so it must run before ColorBarLocation is set for the location to
 * reach the shown panel. Clicks on the Inks and Paper buttons are re-raised as parameterless
 * events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Jobs;
using ATSIICore.UI.ColorBars;
using ATSIICore.WideTolerance;
using ATSIICore.WideTolerance.UI;
using ProjectLibrary;
using XRite.UI;
using XRite.UI.Enums;
using XRite.UI.Scalable.Control;
using XRite.Utility;


namespace ProjectEditor.View.UI
{
	public class PnlColorBar : XRite.UI.Scalable.Control.ScalablePanel, IWideToleranceView
	{
		public delegate void InksButtonClicked();
		public event InksButtonClicked eInksButtonClicked;

		public delegate void PaperButtonClicked();
		public event PaperButtonClicked ePaperButtonClicked;

		private BtnInks m_btnInks;
		private CtrlScalableListBox m_ctrllstbxColorBarTier2;
		private PnlColorBarGripperTail m_pnlColorBarGripperTail;
		private BtnPaper m_btnPaper;
		private PnlWideTolerance m_pnlWideTolerance;
		private CtrlScalableListBox m_ctrllstbxColorBarTier1;
		private PnlGripperTailCapricorn m_pnlGripperTailCapricorn;
		private EColorbarLocation m_eColorBarLocation;
		// Based on the application type we show a certain control.
		private bool _isCapricorn;

        public event GenericEventHandler ValueUpdated;
        #region Constructors
        /// <summary>
        /// Passing false skips InitializeComponent and every wiring step, leaving all child
        /// controls null, so members that touch them only work after the true path; the public
        /// constructor always passes true.
        /// </summary>
        protected PnlColorBar( Boolean bBuildUI )
		{
            if ( bBuildUI == true )
            {
			InitializeComponent();	

            m_ctrllstbxColorBarTier1.ListBoxTitle = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString( "Color Bar" );
            m_pnlWideTolerance.ValueUpdated += new GenericEventHandler( OnWideToleranceValueUpdated );
			m_pnlColorBarGripperTail.GripperButtonClicked += new GenericEventHandler(OnGripperSelected);
			m_pnlGripperTailCapricorn.GripperButtonClicked += new GenericEventHandler(OnGripperSelected);
			m_pnlColorBarGripperTail.TailButtonClicked += new GenericEventHandler(OnTailSelected);
			m_pnlGripperTailCapricorn.TailButtonClicked += new GenericEventHandler(OnTailSelected);
			// With the flag false, GripperTailView returns the standard gripper-tail panel until
			// UpdateApplicationType changes it.
			_isCapricorn = false;
			}
		}	
	
        private void OnWideToleranceValueUpdated()
        {
            // Copying the handler to a local before the null check keeps a concurrent unsubscribe
            // from nulling it between the check and the call.
            GenericEventHandler lHandler = ValueUpdated;
            if ( lHandler != null )
                lHandler();
        }

        public PnlColorBar() : this( true )
        {
        }
        #endregion Constructors

		// Based on the application type we show a certain control.
		public void UpdateApplicationType(bool isCapricorn)
		{
			// Runs on the control's creating thread, so callers on other threads may use it; the
			// flag and both Visible values change together in one step.
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
			{
				_isCapricorn = isCapricorn;
				m_pnlColorBarGripperTail.Visible = !isCapricorn;
				m_pnlGripperTailCapricorn.Visible = isCapricorn;
			}));
		}

		#region Public Properties
		public virtual ArrayList ColorBarNames
		{
			set
			{
				// Each name is appended to both lists in the same order; the setter never clears
				// either list first, and there is no getter.
				foreach( String strColorBar in value )
				{
					m_ctrllstbxColorBarTier1.AddItem( strColorBar, EListBoxItemType.ColorBar);
                    m_ctrllstbxColorBarTier2.AddItem( strColorBar, EListBoxItemType.ColorBar);
				}
			}
		}

		public void AdjustFormToUsersResolution()
        {
            SaveCurrentLocationAsOriginal();
            Scale();
        }

        /// <summary>
        /// Tier1 is positioned by the bottom name and Tier2 by the top name; the bottom name is
        /// required, while a null top name leaves Tier2 untouched.
        /// </summary>
        public virtual void ShowSelectedColorBars( String strCBTop, String strCBBottom )
        {
            if ( strCBBottom == null )
            {
                throw new ArgumentNullException( "strCBBottom" );
            }
            m_ctrllstbxColorBarTier1.SearchAndDisplayBasedOn( strCBBottom, "" , false , false , true );
            if ( strCBTop != null )
            {            
                m_ctrllstbxColorBarTier2.SearchAndDisplayBasedOn( strCBTop, "" , false, false , true );
            }
        }
		public virtual int ColorBarTier1SelectedIndex
		{
			get
			{
				return m_ctrllstbxColorBarTier1.GetSelectedIndex();
			}
		}

		public virtual int ColorBarTier2SelectedIndex
		{
			get
			{
				return m_ctrllstbxColorBarTier2.GetSelectedIndex();
			}
		}

		public virtual EColorbarLocation ColorBarLocation
		{
			get
			{
                return m_eColorBarLocation;
			}
			set
			{
                m_eColorBarLocation = value;
                // The standard panel is re-enabled here even when the Capricorn panel is the
                // active view.
                m_pnlColorBarGripperTail.Enabled = true;
				GripperTailView.SetColorbarLocation(value);
			}
		}

		/// <summary>
		/// Chooses by the same flag that UpdateApplicationType used for visibility, so the returned
		/// view is the one on screen.
		/// </summary>
		public IGripperTailView GripperTailView
		{
			get
			{
				if (_isCapricorn)
					return m_pnlGripperTailCapricorn;
				return m_pnlColorBarGripperTail;
			}
		} 

		public void DeselectInksButton()
		{
			this.m_btnInks.Selected = false;
		}

		public void DeselectPaperButton()
		{
			this.m_btnPaper.Selected = false;
		}

		public void SetMinValue( double d )
		{
			m_pnlWideTolerance.SetMinValue( d );
		}

		public void SetMaxValue( double d )
		{
			m_pnlWideTolerance.SetMaxValue( d );
		}

		public void SetValue( double d )
		{
			m_pnlWideTolerance.SetValue( d );
		}

        public void SetWideToleranceLabelBasedOnBackAndFront(string strFrontOrBack)
		{
        }

		public double GetValue()
		{
			return m_pnlWideTolerance.GetValue();
		}

		#endregion Public Properties

		#region Private Event Handlers
        

		/// <summary>
		/// These handlers only store the location and raise no event, so callers read
		/// ColorBarLocation to learn the user's choice.
		/// </summary>
		private void OnGripperSelected()
		{
			this.m_eColorBarLocation = EColorbarLocation.ColorbarOnGripper;
		}

		private void OnTailSelected()
		{
			this.m_eColorBarLocation = EColorbarLocation.ColorbarOnTail;
		}

		private void OnInksButtonClicked( object sender, System.EventArgs e )
		{
			// Same local-copy pattern as the tolerance relay, here forwarding the button's Click
			// without its sender or arguments.
			InksButtonClicked lInksButtonClicked = this.eInksButtonClicked;
			if( lInksButtonClicked != null )
				lInksButtonClicked();
		}

		private void OnPaperButtonClicked( object sender, System.EventArgs e )
		{
			PaperButtonClicked lPaperButtonClicked = this.ePaperButtonClicked;
			if( lPaperButtonClicked != null )
				lPaperButtonClicked();
		}
		#endregion Private Event Handlers

		#region Form Designer Generated Code
		/// <summary>
		/// Children are created, styled from the resource file and added to Controls while layout
		/// is suspended.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PnlColorBar ) );
			this.m_btnInks = new XRite.UI.Scalable.Control.BtnInks();
			this.m_btnPaper = new XRite.UI.Scalable.Control.BtnPaper();
			this.m_ctrllstbxColorBarTier2 = new XRite.UI.Scalable.Control.CtrlScalableListBox();
			this.m_ctrllstbxColorBarTier1 = new XRite.UI.Scalable.Control.CtrlScalableListBox();
			this.m_pnlGripperTailCapricorn = new ATSIICore.UI.ColorBars.PnlGripperTailCapricorn();
			this.m_pnlWideTolerance = new ATSIICore.WideTolerance.UI.PnlWideTolerance();
			this.m_pnlColorBarGripperTail = new ATSIICore.UI.ColorBars.PnlColorBarGripperTail();
			this.SuspendLayout();
			// 
			// m_btnInks
			// 
			resources.ApplyResources( this.m_btnInks, "m_btnInks" );
			this.m_btnInks.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte ) ( 205 ) ), ( ( System.Byte ) ( 205 ) ), ( ( System.Byte ) ( 205 ) ) );
			this.m_btnInks.ForeColor = System.Drawing.Color.Black;
			this.m_btnInks.Icon = null;
			this.m_btnInks.IconLocation = new System.Drawing.Point( 0, 0 );
			this.m_btnInks.IconSize = new System.Drawing.Size( 0, 0 );
			this.m_btnInks.InActive = false;
			this.m_btnInks.Name = "m_btnInks";
			this.m_btnInks.Selected = false;
			this.m_btnInks.TextVerticalCentered = true;
			this.m_btnInks.TransparentColor = System.Drawing.Color.FromArgb( ( ( System.Byte ) ( 255 ) ), ( ( System.Byte ) ( 0 ) ), ( ( System.Byte ) ( 0 ) ) );
			this.m_btnInks.XRiteFontSize = XRite.UI.EFontSize.Font3;
			this.m_btnInks.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_btnInks.XRiteFontType = XRite.UI.EFontType.Helvetica;
			this.m_btnInks.Click += new System.EventHandler( this.OnInksButtonClicked );
			// 
			// m_btnPaper
			// 
			resources.ApplyResources( this.m_btnPaper, "m_btnPaper" );
			this.m_btnPaper.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte ) ( 205 ) ), ( ( System.Byte ) ( 205 ) ), ( ( System.Byte ) ( 205 ) ) );
			this.m_btnPaper.ForeColor = System.Drawing.Color.Black;
			this.m_btnPaper.Icon = null;
			this.m_btnPaper.IconLocation = new System.Drawing.Point( 0, 0 );
			this.m_btnPaper.IconSize = new System.Drawing.Size( 0, 0 );
			this.m_btnPaper.InActive = false;
			this.m_btnPaper.Name = "m_btnPaper";
			this.m_btnPaper.Selected = false;
			this.m_btnPaper.TextVerticalCentered = true;
			this.m_btnPaper.TransparentColor = System.Drawing.Color.FromArgb( ( ( System.Byte ) ( 255 ) ), ( ( System.Byte ) ( 0 ) ), ( ( System.Byte ) ( 0 ) ) );
			this.m_btnPaper.XRiteFontSize = XRite.UI.EFontSize.Font3;
			this.m_btnPaper.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
			this.m_btnPaper.XRiteFontType = XRite.UI.EFontType.Helvetica;
			this.m_btnPaper.Click += new System.EventHandler( this.OnPaperButtonClicked );
			// 
			// m_ctrllstbxColorBarTier2
			// 
			resources.ApplyResources( this.m_ctrllstbxColorBarTier2, "m_ctrllstbxColorBarTier2" );
            this.m_ctrllstbxColorBarTier2.AreListBoxItemsDeselctable = true;
            this.m_ctrllstbxColorBarTier2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242 )), ((System.Byte)(242 )), ((System.Byte)(242 )));
            this.m_ctrllstbxColorBarTier2.BackGroundImageSelected = null;
			this.m_ctrllstbxColorBarTier2.BackGroundImageUnSelected = null;
			this.m_ctrllstbxColorBarTier2.FindComponentsLocation = new System.Drawing.Point( 352, 0 );
			this.m_ctrllstbxColorBarTier2.ListBoxTitle = "LISTBOX TITLE";
			this.m_ctrllstbxColorBarTier2.Name = "m_ctrllstbxColorBarTier2";
			this.m_ctrllstbxColorBarTier2.PageComponentsLocation = new System.Drawing.Point( 352, 90 );
			this.m_ctrllstbxColorBarTier2.Selected = false;
			this.m_ctrllstbxColorBarTier2.VisibleItems = 3;
			// 
			// m_ctrllstbxColorBarTier1
			// 
			resources.ApplyResources( this.m_ctrllstbxColorBarTier1, "m_ctrllstbxColorBarTier1" );
			this.m_ctrllstbxColorBarTier1.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte ) ( 242 ) ), ( ( System.Byte ) ( 242 ) ), ( ( System.Byte ) ( 242 ) ) );
			this.m_ctrllstbxColorBarTier1.BackGroundImageSelected = null;
			this.m_ctrllstbxColorBarTier1.BackGroundImageUnSelected = null;
			this.m_ctrllstbxColorBarTier1.FindComponentsLocation = new System.Drawing.Point( 357, 0 );
			this.m_ctrllstbxColorBarTier1.ListBoxTitle = "Color Bar";
			this.m_ctrllstbxColorBarTier1.Name = "m_ctrllstbxColorBarTier1";
			this.m_ctrllstbxColorBarTier1.PageComponentsLocation = new System.Drawing.Point( 356, 96 );
			this.m_ctrllstbxColorBarTier1.Selected = false;
			this.m_ctrllstbxColorBarTier1.VisibleItems = 3;
			// 
			// m_pnlGripperTailCapricorn
			// 
			resources.ApplyResources( this.m_pnlGripperTailCapricorn, "m_pnlGripperTailCapricorn" );
			this.m_pnlGripperTailCapricorn.BackColor = System.Drawing.Color.Transparent;
			this.m_pnlGripperTailCapricorn.BackGroundImageSelected = null;
			this.m_pnlGripperTailCapricorn.BackGroundImageUnSelected = null;
			this.m_pnlGripperTailCapricorn.Name = "m_pnlGripperTailCapricorn";
			this.m_pnlGripperTailCapricorn.Selected = false;
			// 
			// m_pnlWideTolerance
			// 
			resources.ApplyResources( this.m_pnlWideTolerance, "m_pnlWideTolerance" );
			this.m_pnlWideTolerance.BackColor = System.Drawing.Color.Transparent;
			this.m_pnlWideTolerance.BackGroundImageSelected = null;
			this.m_pnlWideTolerance.BackGroundImageUnSelected = null;
			this.m_pnlWideTolerance.Name = "m_pnlWideTolerance";
			this.m_pnlWideTolerance.Selected = false;
			// 
			// m_pnlColorBarGripperTail
			// 
			resources.ApplyResources( this.m_pnlColorBarGripperTail, "m_pnlColorBarGripperTail" );
			this.m_pnlColorBarGripperTail.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte ) ( 205 ) ), ( ( System.Byte ) ( 205 ) ), ( ( System.Byte ) ( 205 ) ) );
			this.m_pnlColorBarGripperTail.BackGroundImageSelected = null;
			this.m_pnlColorBarGripperTail.BackGroundImageUnSelected = null;
			this.m_pnlColorBarGripperTail.Name = "m_pnlColorBarGripperTail";
			this.m_pnlColorBarGripperTail.Selected = false;
			// 
			// PnlColorBar
			// 
			this.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte ) ( 242 ) ), ( ( System.Byte ) ( 242 ) ), ( ( System.Byte ) ( 242 ) ) );
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.m_pnlGripperTailCapricorn );
			this.Controls.Add( this.m_ctrllstbxColorBarTier1 );
			this.Controls.Add( this.m_pnlWideTolerance );
			this.Controls.Add( this.m_pnlColorBarGripperTail );
			this.Controls.Add( this.m_btnInks );
			this.Controls.Add( this.m_btnPaper );
			this.Controls.Add( this.m_ctrllstbxColorBarTier2 );
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "PnlColorBar";
			this.ResumeLayout( false );

		}
		#endregion Form Designer Generated Code
	}
}
