/*
 * Wraps a COM ActiveX control in a Windows Forms AxHost so forms can host it and call it like a
 * managed control. AxHost creates the COM object, and AttachInterfaces casts it to the ITwain
 * interface and stores it in ocx. Every property and method below forwards to ocx, and throws
 * InvalidActiveXStateException while ocx is still null instead of reaching COM. CreateSink
 * connects an event sink to the control's ITwainEvents connection point, and DetachSink
 * disconnects it through the saved cookie. The three events keep their handlers in private
 * delegate fields, which the internal Raise methods invoke.
 */
namespace AxTwainControlX
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.ComponentModel;


    /// <summary>
    /// AxHost.Clsid names the COM class that AxHost creates and must match the string passed to the
    /// base constructor. DefaultEvent makes OnAcquire the handler the Forms designer generates on
    /// double-click. DesignTimeVisible keeps the control on the design surface.
    /// </summary>
    [DefaultEvent("OnAcquire"), AxHost.Clsid("{c46a890e-8107-11d8-8671-00c1261173f0}"), DesignTimeVisible(true)]
    public class AxTwain : AxHost
    {
        /// <summary>
        /// Interface to the hosted control, and the only route from this class into COM. It is null
        /// from construction until AttachInterfaces succeeds, and stays null if that cast fails.
        /// Every forwarding member tests it before use.
        /// </summary>
        private TwainControlX.ITwain ocx;
        /// <summary>
        /// Sink object created in CreateSink and handed to the connection point. Keeping it in a
        /// field means this control holds a reference to it for as long as the connection exists.
        /// </summary>
        private AxTwainEventMulticaster eventMulticaster;
        /// <summary>
        /// Token for the event connection, set in CreateSink and used by DetachSink to disconnect.
        /// It remains null if creating the connection threw.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Backing delegates for the three events. Each is null while nothing is subscribed, which
        /// is why every Raise method checks before invoking.
        /// </summary>
        private EventHandler onOnFinish;
        private EventHandler onOnCancel;
        private EventHandler onOnAcquire;


        /// <summary>
        /// Passes the class id to AxHost, which creates the COM object later, not in this
        /// constructor. Nothing here assigns ocx, so it is null when the constructor returns, and
        /// any forwarding member called at that point throws.
        /// </summary>
        public AxTwain() : base("c46a890e-8107-11d8-8671-00c1261173f0")
        {
            // Registers AboutBox as AxHost's about-box callback. That method has the same null
            // guard as the rest, so using it before the control is attached throws
            // InvalidActiveXStateException.
            SetAboutBoxDelegate(new AboutBoxDelegate(this.AboutBox));
        }

        /// <summary>
        /// Read-only count taken from the control. Browsable(false) hides it from the property
        /// grid, and the Hidden serialization setting keeps the designer from writing it into
        /// generated code, so it is only read at run time after attachment.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
        public virtual int DeviceCount
        {
            get
            {
                // This guard is repeated in every member except Enabled. With no attached
                // interface, the call fails fast with an exception naming the member and the kind
                // of access (property get, property set or method call), rather than a
                // NullReferenceException from ocx.
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DeviceCount", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DeviceCount;
            }
        }

        /// <summary>
        /// Read-write int passed to and from the control without any range check in this class. Any
        /// limits on the value are enforced only by the COM side.
        /// </summary>
        [DispId(3), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int CurrentDevice
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CurrentDevice", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CurrentDevice;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CurrentDevice", ActiveXInvokeKind.PropertySet);
                }
                ocx.CurrentDevice = value;
            }
        }

        /// <summary>
        /// Returned as a raw int with no conversion or wrapping here. This class keeps no copy of
        /// the value and does nothing to release whatever it refers to.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4), Browsable(false)]
        public virtual int BMPHandle
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BMPHandle", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BMPHandle;
            }
        }

        /// <summary>
        /// Read-only flag from the control. It is hidden from the property grid, unlike
        /// UseInterface just below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(5)]
        public virtual bool CanDisableInterface
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CanDisableInterface", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CanDisableInterface;
            }
        }

        /// <summary>
        /// Lacks Browsable(false), so it appears in the property grid. Hidden still keeps it out of
        /// designer-generated code, and reading it in the grid needs an attached control or the
        /// getter throws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(6)]
        public virtual bool UseInterface
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseInterface", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UseInterface;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseInterface", ActiveXInvokeKind.PropertySet);
                }
                ocx.UseInterface = value;
            }
        }

        /// <summary>
        /// Read-write flag forwarded to the control, visible in the property grid like
        /// UseInterface. The wrapper stores nothing; each get and set is a COM call.
        /// </summary>
        [DispId(7), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool WaitForAcquire
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WaitForAcquire", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.WaitForAcquire;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WaitForAcquire", ActiveXInvokeKind.PropertySet);
                }
                ocx.WaitForAcquire = value;
            }
        }

        /// <summary>
        /// Same name as the inherited Control.DoubleBuffered. Through an AxTwain reference it reads
        /// and writes the COM control's setting, and throws when unattached, instead of acting on
        /// the host window's painting.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
        public virtual bool DoubleBuffered
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoubleBuffered", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoubleBuffered;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoubleBuffered", ActiveXInvokeKind.PropertySet);
                }
                ocx.DoubleBuffered = value;
            }
        }

        /// <summary>
        /// Getter only; the value comes straight from the control on each read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(9), Browsable(false)]
        public virtual bool AlignDisabled
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AlignDisabled", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AlignDisabled;
            }
        }

        /// <summary>
        /// Read-only int forwarded from the control on every access, with no caching in the
        /// wrapper.
        /// </summary>
        [Browsable(false), DispId(10), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VisibleDockClientCount
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VisibleDockClientCount", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VisibleDockClientCount;
            }
        }

        /// <summary>
        /// Overrides Control.Enabled, and -514 is the standard dispatch id for the enabled state.
        /// The getter asks the COM control only when ocx exists and PropsValid reports its
        /// properties usable. Otherwise it returns the inherited value, so reading Enabled never
        /// throws.
        /// </summary>
        [DispId(-514), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                if (ocx != null && base.PropsValid())
                {
                    return ocx.Enabled;
                }
                return base.Enabled;
            }
            set
            {
                // The host is updated first, so the Forms-side state always changes even when no
                // COM object is attached yet.
                base.Enabled = value;
                // Unattached, the new value lives only in the base control and is not pushed to
                // the COM side later by this setter; no exception is raised either.
                if (ocx != null)
                {
                    ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Maps to the control's own Visible. The Ctl prefix keeps it apart from the inherited
        /// Control.Visible, which shows or hides the host window instead.
        /// </summary>
        [Browsable(false), DispId(19), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlVisible
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Visible;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", ActiveXInvokeKind.PropertySet);
                }
                ocx.Visible = value;
            }
        }

        /// <summary>
        /// Maps to the control's Cursor, exchanged as a short value. The inherited Control.Cursor
        /// is a separate Cursor object that this property does not touch.
        /// </summary>
        [DispId(20), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short CtlCursor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlCursor", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Cursor;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlCursor", ActiveXInvokeKind.PropertySet);
                }
                ocx.Cursor = value;
            }
        }

        /// <summary>
        /// Uses the TxHelpType enum from the interop assembly, so values pass to COM with no
        /// translation. It is visible in the property grid but not serialized.
        /// </summary>
        [DispId(21), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TwainControlX.TxHelpType HelpType
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpType", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HelpType;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpType", ActiveXInvokeKind.PropertySet);
                }
                ocx.HelpType = value;
            }
        }

        /// <summary>
        /// String forwarded in both directions as is; this wrapper does not trim, validate or
        /// copy-check it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x16)]
        public virtual string HelpKeyword
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpKeyword", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HelpKeyword;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpKeyword", ActiveXInvokeKind.PropertySet);
                }
                ocx.HelpKeyword = value;
            }
        }

        /// <summary>
        /// Getter only. Each read calls AxHost.GetPictureFromIPicture on the control's IPictureDisp
        /// to produce a System.Drawing.Image, so repeated reads repeat the conversion.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(11), ComAliasName("stdole.IPictureDisp")]
        public virtual Image Picture
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Picture", ActiveXInvokeKind.PropertyGet);
                }
                return (Image) AxHost.GetPictureFromIPicture(ocx.Picture);
            }
        }

        /// <summary>
        /// Int forwarded without validation in this class; any accepted range is decided by the
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x10)]
        public virtual int JPEGQuality
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("JPEGQuality", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.JPEGQuality;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("JPEGQuality", ActiveXInvokeKind.PropertySet);
                }
                ocx.JPEGQuality = value;
            }
        }

        /// <summary>
        /// Uses TxPixelType. get_PixelTypeAllowed takes the same enum, so a value can be checked
        /// there before it is assigned here.
        /// </summary>
        [Browsable(false), DispId(0x17), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TwainControlX.TxPixelType PixelType
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PixelType", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PixelType;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PixelType", ActiveXInvokeKind.PropertySet);
                }
                ocx.PixelType = value;
            }
        }

        /// <summary>
        /// Grid-visible read-write flag, forwarded on each access.
        /// </summary>
        [DispId(0x1b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowProgress
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowProgress", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowProgress;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowProgress", ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowProgress = value;
            }
        }

        /// <summary>
        /// Read-only state from the control, hidden from the grid and re-read from COM on every
        /// get.
        /// </summary>
        [Browsable(false), DispId(0x1c), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Connected
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Connected", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Connected;
            }
        }

        /// <summary>
        /// Uses TxTwainUnits. get_UnitsAllowed accepts the same type, so a unit can be tested
        /// before it is assigned.
        /// </summary>
        [Browsable(false), DispId(0x1d), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TwainControlX.TxTwainUnits Units
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Units", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Units;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Units", ActiveXInvokeKind.PropertySet);
                }
                ocx.Units = value;
            }
        }

        /// <summary>
        /// Read-write double. The Min, Max and Step properties that follow are getters only, and
        /// this setter does not clamp or round the value against them; whatever is assigned goes
        /// straight to the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(30)]
        public virtual double Resolution
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Resolution", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Resolution;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Resolution", ActiveXInvokeKind.PropertySet);
                }
                ocx.Resolution = value;
            }
        }

        /// <summary>
        /// One of three read-only companions to Resolution; each is fetched from the control on
        /// every read.
        /// </summary>
        [DispId(0x1f), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ResolutionMin
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ResolutionMin", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ResolutionMin;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x20)]
        public virtual double ResolutionMax
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ResolutionMax", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ResolutionMax;
            }
        }

        [Browsable(false), DispId(0x21), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ResolutionStep
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ResolutionStep", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ResolutionStep;
            }
        }

        /// <summary>
        /// First of four edge properties, each set separately. SetImageLayout takes four edge
        /// values in one call, in the order left, right, top, bottom, which differs from the
        /// declaration order here.
        /// </summary>
        [DispId(0x23), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ImageLeft
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageLeft", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageLeft;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageLeft", ActiveXInvokeKind.PropertySet);
                }
                ocx.ImageLeft = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x24)]
        public virtual double ImageTop
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageTop", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageTop;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageTop", ActiveXInvokeKind.PropertySet);
                }
                ocx.ImageTop = value;
            }
        }

        [Browsable(false), DispId(0x25), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ImageRight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageRight", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageRight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageRight", ActiveXInvokeKind.PropertySet);
                }
                ocx.ImageRight = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x26)]
        public virtual double ImageBottom
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageBottom", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageBottom;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageBottom", ActiveXInvokeKind.PropertySet);
                }
                ocx.ImageBottom = value;
            }
        }

        /// <summary>
        /// Read-only and re-queried on every access, so polling it makes a COM call each time.
        /// </summary>
        [Browsable(false), DispId(0x29), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Busy
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Busy", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Busy;
            }
        }

        /// <summary>
        /// Horizontal counterpart with its own Min, Max and Step getters. As with Resolution, the
        /// setter passes the value through unclamped.
        /// </summary>
        [Browsable(false), DispId(0x2a), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double XResolution
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("XResolution", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.XResolution;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("XResolution", ActiveXInvokeKind.PropertySet);
                }
                ocx.XResolution = value;
            }
        }

        [Browsable(false), DispId(0x2b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double XResolutionMin
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("XResolutionMin", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.XResolutionMin;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x2c)]
        public virtual double XResolutionMax
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("XResolutionMax", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.XResolutionMax;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x2d)]
        public virtual double XResolutionStep
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("XResolutionStep", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.XResolutionStep;
            }
        }

        /// <summary>
        /// Vertical counterpart with the same unclamped setter and three read-only companions.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x2e)]
        public virtual double YResolution
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("YResolution", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.YResolution;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("YResolution", ActiveXInvokeKind.PropertySet);
                }
                ocx.YResolution = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x2f)]
        public virtual double YResolutionMin
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("YResolutionMin", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.YResolutionMin;
            }
        }

        [DispId(0x30), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double YResolutionMax
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("YResolutionMax", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.YResolutionMax;
            }
        }

        [Browsable(false), DispId(0x31), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double YResolutionStep
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("YResolutionStep", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.YResolutionStep;
            }
        }

        /// <summary>
        /// Grid-visible string forwarded unchanged in both directions.
        /// </summary>
        [DispId(0x33), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string AppName
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AppName", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AppName;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AppName", ActiveXInvokeKind.PropertySet);
                }
                ocx.AppName = value;
            }
        }

        /// <summary>
        /// Read-only flag; UseADF below is the writable, grid-visible setting beside it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x34)]
        public virtual bool HasADF
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HasADF", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HasADF;
            }
        }

        /// <summary>
        /// Read-write, shown in the property grid. This class does not compare it against HasADF
        /// before forwarding.
        /// </summary>
        [DispId(0x35), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool UseADF
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseADF", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UseADF;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseADF", ActiveXInvokeKind.PropertySet);
                }
                ocx.UseADF = value;
            }
        }

        /// <summary>
        /// Grid-visible flag forwarded to the control on set and read back from it on get.
        /// </summary>
        [DispId(0x36), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MultiImage
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MultiImage", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MultiImage;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MultiImage", ActiveXInvokeKind.PropertySet);
                }
                ocx.MultiImage = value;
            }
        }

        /// <summary>
        /// Read-only count from the control. Like every getter here, it throws if read before
        /// attachment rather than returning zero.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x37)]
        public virtual int ImageCount
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImageCount", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImageCount;
            }
        }

        /// <summary>
        /// Read-only int, fetched fresh on each access.
        /// </summary>
        [DispId(0x38), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int PageCount
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PageCount", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PageCount;
            }
        }

        /// <summary>
        /// Int forwarded without validation, so zero or negative values reach the control
        /// unchanged.
        /// </summary>
        [DispId(0x39), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ImagesToRead
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImagesToRead", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ImagesToRead;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ImagesToRead", ActiveXInvokeKind.PropertySet);
                }
                ocx.ImagesToRead = value;
            }
        }

        /// <summary>
        /// Grid-visible read-write flag forwarded to the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x3a)]
        public virtual bool KeepImages
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("KeepImages", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.KeepImages;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("KeepImages", ActiveXInvokeKind.PropertySet);
                }
                ocx.KeepImages = value;
            }
        }

        /// <summary>
        /// Read-write int passed through without a check against ImageCount in this class.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x3b)]
        public virtual int SelectedImage
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SelectedImage", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SelectedImage;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SelectedImage", ActiveXInvokeKind.PropertySet);
                }
                ocx.SelectedImage = value;
            }
        }

        /// <summary>
        /// Read-write flag, hidden from the grid, forwarded on each access.
        /// </summary>
        [DispId(0x3e), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AutoDeskew
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoDeskew", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoDeskew;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoDeskew", ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoDeskew = value;
            }
        }

        /// <summary>
        /// Read-write double with Min, Max and Step getters after it. The setter forwards any value
        /// without clamping.
        /// </summary>
        [Browsable(false), DispId(0x3f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Contrast
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Contrast", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Contrast;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Contrast", ActiveXInvokeKind.PropertySet);
                }
                ocx.Contrast = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x40)]
        public virtual double ContrastMin
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ContrastMin", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ContrastMin;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x41), Browsable(false)]
        public virtual double ContrastMax
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ContrastMax", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ContrastMax;
            }
        }

        [DispId(0x42), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double ContrastStep
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ContrastStep", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ContrastStep;
            }
        }

        /// <summary>
        /// Same pattern as Contrast: one settable value and three read-only companions, none used
        /// to limit the setter.
        /// </summary>
        [DispId(0x43), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Brightness
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Brightness", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Brightness;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Brightness", ActiveXInvokeKind.PropertySet);
                }
                ocx.Brightness = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x44), Browsable(false)]
        public virtual double BrightnessMin
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BrightnessMin", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BrightnessMin;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x45)]
        public virtual double BrightnessMax
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BrightnessMax", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BrightnessMax;
            }
        }

        [DispId(70), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double BrightnessStep
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BrightnessStep", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BrightnessStep;
            }
        }

        /// <summary>
        /// Read-write flag forwarded to the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x47), Browsable(false)]
        public virtual bool AutoBright
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoBright", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoBright;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoBright", ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoBright = value;
            }
        }

        /// <summary>
        /// Returned as an int, unlike the bool DuplexEnabled. This class passes the number through
        /// without interpreting it.
        /// </summary>
        [Browsable(false), DispId(0x4c), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DuplexSupported
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DuplexSupported", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DuplexSupported;
            }
        }

        /// <summary>
        /// Read-write flag, hidden from the grid; no check against DuplexSupported is made before
        /// forwarding.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x4d)]
        public virtual bool DuplexEnabled
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DuplexEnabled", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DuplexEnabled;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DuplexEnabled", ActiveXInvokeKind.PropertySet);
                }
                ocx.DuplexEnabled = value;
            }
        }

        /// <summary>
        /// Grid-visible flag forwarded to the control.
        /// </summary>
        [DispId(0x4f), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ClearBeforeAcquire
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClearBeforeAcquire", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ClearBeforeAcquire;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ClearBeforeAcquire", ActiveXInvokeKind.PropertySet);
                }
                ocx.ClearBeforeAcquire = value;
            }
        }

        /// <summary>
        /// Read-write double forwarded unchanged in both directions.
        /// </summary>
        [DispId(0x53), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Threshold
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Threshold", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Threshold;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Threshold", ActiveXInvokeKind.PropertySet);
                }
                ocx.Threshold = value;
            }
        }

        /// <summary>
        /// Getter only, re-read from the control each time; MaxHeight follows the same pattern.
        /// </summary>
        [Browsable(false), DispId(0x55), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double MaxWidth
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaxWidth", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MaxWidth;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x56)]
        public virtual double MaxHeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaxHeight", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MaxHeight;
            }
        }

        /// <summary>
        /// Custom accessors store handlers in onOnFinish. Synchronized locks on this instance, so
        /// concurrent add and remove calls can't interleave and lose a handler. Combining into a
        /// null field yields just the new handler, and removing the last one sets the field back to
        /// null.
        /// </summary>
        public event EventHandler OnFinish
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnFinish = (EventHandler) Delegate.Combine(this.onOnFinish, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnFinish = (EventHandler) Delegate.Remove(this.onOnFinish, value);
            }
        }

        /// <summary>
        /// Same accessor pattern as OnFinish, backed by onOnCancel.
        /// </summary>
        public event EventHandler OnCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnCancel = (EventHandler) Delegate.Combine(this.onOnCancel, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnCancel = (EventHandler) Delegate.Remove(this.onOnCancel, value);
            }
        }

        /// <summary>
        /// Designer default event, backed by onOnAcquire with the same locked add and remove.
        /// </summary>
        public event EventHandler OnAcquire
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onOnAcquire = (EventHandler) Delegate.Combine(this.onOnAcquire, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onOnAcquire = (EventHandler) Delegate.Remove(this.onOnAcquire, value);
            }
        }

        /// <summary>
        /// Methods from here on follow one shape: guard on ocx with MethodInvoke as the access
        /// kind, then call the same-named COM method and return its result, if any, unchanged.
        /// </summary>
        public virtual void Invert()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Invert", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Invert();
        }

        /// <summary>
        /// Forwards with no arguments.
        /// </summary>
        public virtual void ClearTIF()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ClearTIF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearTIF();
        }

        /// <summary>
        /// The file name is passed to COM as given. Any failure in the control surfaces as an
        /// exception from the COM call; this method does not catch it.
        /// </summary>
        public virtual void WriteTIF(string fileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("WriteTIF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.WriteTIF(fileName);
        }

        /// <summary>
        /// Int page argument forwarded unchecked.
        /// </summary>
        public virtual void AddToTIF(int page)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddToTIF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddToTIF(page);
        }

        public virtual void Clear()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Clear", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Clear();
        }

        public virtual void ClearPDF()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ClearPDF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ClearPDF();
        }

        /// <summary>
        /// File name passed through unchanged, as with WriteTIF.
        /// </summary>
        public virtual void WritePDF(string fileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("WritePDF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.WritePDF(fileName);
        }

        /// <summary>
        /// Forwards the page number with no range check here.
        /// </summary>
        public virtual void AddToPDF(int page)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddToPDF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AddToPDF(page);
        }

        public virtual void SaveMultiPagePDF(string fileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveMultiPagePDF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SaveMultiPagePDF(fileName);
        }

        /// <summary>
        /// Three arguments forwarded in the order received: source, dest and page.
        /// </summary>
        public virtual void InsertTIF(string source, string dest, int page)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("InsertTIF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.InsertTIF(source, dest, page);
        }

        public virtual void SaveMultiPageTIF(string fileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveMultiPageTIF", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SaveMultiPageTIF(fileName);
        }

        /// <summary>
        /// Parameter order is left, right, top, bottom and is preserved exactly in the COM call, so
        /// callers must not pass values in the ImageLeft, ImageTop, ImageRight, ImageBottom order.
        /// </summary>
        public virtual void SetImageLayout(double left, double right, double top, double bottom)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetImageLayout", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetImageLayout(left, right, top, bottom);
        }

        /// <summary>
        /// Returns the control's bool result directly; this class keeps no record of the choice.
        /// </summary>
        public virtual bool SelectDevice()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SelectDevice", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SelectDevice();
        }

        public virtual void Copy()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Copy", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Copy();
        }

        /// <summary>
        /// Exposed as a method carrying the COM accessor name, because the underlying property
        /// takes an argument and C# properties other than indexers cannot. The same applies to
        /// get_DeviceName and get_PixelTypeAllowed.
        /// </summary>
        public virtual bool get_UnitsAllowed(TwainControlX.TxTwainUnits unitType)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_UnitsAllowed", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.get_UnitsAllowed(unitType);
        }

        /// <summary>
        /// Index forwarded unchecked; the string comes back exactly as the control returns it.
        /// </summary>
        public virtual string get_DeviceName(int index)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_DeviceName", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.get_DeviceName(index);
        }

        public virtual bool get_PixelTypeAllowed(TwainControlX.TxPixelType pixType)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_PixelTypeAllowed", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.get_PixelTypeAllowed(pixType);
        }

        /// <summary>
        /// File name forwarded unchanged to the control.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveToFile", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SaveToFile(fileName);
        }

        /// <summary>
        /// Also reached through the delegate registered in the constructor, so the same null guard
        /// protects both routes.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Bool argument forwarded; nothing is stored on the wrapper side.
        /// </summary>
        public virtual void SetSubComponent(bool isSubComponent)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetSubComponent", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetSubComponent(isSubComponent);
        }

        /// <summary>
        /// This and the next two methods return the control's bool answer without consulting the
        /// host's own RightToLeft setting.
        /// </summary>
        public virtual bool UseRightToLeftScrollBar()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UseRightToLeftScrollBar", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.UseRightToLeftScrollBar();
        }

        public virtual bool UseRightToLeftReading()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UseRightToLeftReading", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.UseRightToLeftReading();
        }

        public virtual bool IsRightToLeft()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("IsRightToLeft", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.IsRightToLeft();
        }

        /// <summary>
        /// Forwards with no arguments and returns nothing.
        /// </summary>
        public virtual void InitiateAction()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("InitiateAction", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.InitiateAction();
        }

        /// <summary>
        /// Int result returned untouched from the control.
        /// </summary>
        public virtual int DrawTextBiDiModeFlagsReadingOnly()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DrawTextBiDiModeFlagsReadingOnly", ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DrawTextBiDiModeFlagsReadingOnly();
        }

        /// <summary>
        /// Only forwards the call. Results reach this wrapper only if the connected sink invokes
        /// the internal Raise methods below.
        /// </summary>
        public virtual void Acquire()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Acquire", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Acquire();
        }

        /// <summary>
        /// AxHost calls this to connect events. It needs ocx already set, because the cookie
        /// connects to that object. If anything here throws, the exception is discarded, cookie
        /// stays null and no sink is connected.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxTwainEventMulticaster(this);
                // ConnectionPointCookie looks up the ITwainEvents connection point on the control
                // and advises the multicaster as its sink. Its constructor throws if the point
                // can't be found or advised.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(TwainControlX.ITwainEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ends the connection opened in CreateSink. When CreateSink failed, cookie is null and the
        /// call throws; the catch turns teardown into a no-op in that case.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the COM object exists. If the object doesn't implement ITwain,
        /// the cast throws and the catch leaves ocx null. Then every forwarding member throws
        /// InvalidActiveXStateException, and Enabled falls back to the host value.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (TwainControlX.ITwain) base.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can raise the event; nothing in this class calls
        /// it. Handlers run on the thread that calls it, with sender and args passed through
        /// unchanged.
        /// </summary>
        internal void RaiseOnOnFinish(object sender, EventArgs e)
        {
            // The null test covers the case where no handler is subscribed, which is the field's
            // state after the last handler is removed.
            if (this.onOnFinish != null)
            {
                this.onOnFinish(sender, e);
            }
        }

        /// <summary>
        /// Same shape as RaiseOnOnFinish, for the cancel handlers.
        /// </summary>
        internal void RaiseOnOnCancel(object sender, EventArgs e)
        {
            if (this.onOnCancel != null)
            {
                this.onOnCancel(sender, e);
            }
        }

        /// <summary>
        /// Raises the designer's default event; with no subscribers the call does nothing.
        /// </summary>
        internal void RaiseOnOnAcquire(object sender, EventArgs e)
        {
            if (this.onOnAcquire != null)
            {
                this.onOnAcquire(sender, e);
            }
        }
    }
}
