/*
 * Describes a notification with a state, a message, optional tool tip content and an animation
 * flag, and supplies default small and large icons chosen by state. The icon bitmaps and the
 * per-state icon tables are thread-static and start out null on each new thread, so they are
 * loaded lazily per thread. The Image and LargeImage getters fall back to DefaultImage and
 * DefaultLargeImage when no image was set and store that result. The two shared instances, None
 * and Mandatory, are built once in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using EvtaNex.Properties;

namespace EvtaNex.Descriptor
{
	public partial class Notification
	{
		/// <summary>
		/// Per-thread cache of DefaultImage results keyed by state; it also holds null entries for
		/// states that have no default icon.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<State, Image> s_Images;

		[ThreadStatic]
		private static Dictionary<State, Image> s_LargeImages;

		/// <summary>
		/// These back None and Mandatory and are not thread-static, so every thread sees the same
		/// two objects.
		/// </summary>
		private static Notification s_NoneNotification;

		private static Notification s_MandatoryNotification;

		private Image m_Image;

		private Image m_LargeImage;

		[ThreadStatic]
		private static Bitmap s_ImageMandatory;

		[ThreadStatic]
		private static Bitmap s_ImageInfo;

		[ThreadStatic]
		private static Bitmap s_ImageInfoLarge;

		[ThreadStatic]
		private static Bitmap s_ImageWarning;

		[ThreadStatic]
		private static Bitmap s_ImageWarningLarge;

		[ThreadStatic]
		private static Bitmap s_ImageError;

		[ThreadStatic]
		private static Bitmap s_ImageErrorLarge;

		private bool m_animate;

		private string m_message;

		private State m_state;

		private SuperToolTipInfo m_SuperToolTipInfo;

		public bool Animate
		{
			get
			{
				return m_animate;
			}
			set
			{
				m_animate = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(null)]
		[Description("16x16 image to be shown for notification.")]
		[Localizable(true)]
		[Category("Behavior")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public Image Image
		{
			get
			{
				// If no image was set, the default for the current State is stored in m_Image. For
				// states with no default, m_Image stays null and each read asks DefaultImage
				// again.
				if (m_Image == null)
				{
					m_Image = DefaultImage(State);
				}
				return m_Image;
			}
			set
			{
				m_Image = value;
			}
		}

		internal static Bitmap ImageError
		{
			get
			{
				// Each of these bitmap getters loads its resource on first use per thread and
				// returns that same bitmap afterwards on that thread.
				if (s_ImageError == null)
				{
					s_ImageError = Resources.Field_Delete;
					return s_ImageError;
				}
				return s_ImageError;
			}
		}

		private static Bitmap ImageErrorLarge
		{
			get
			{
				if (s_ImageErrorLarge == null)
				{
					s_ImageErrorLarge = Resources.Field_Delete;
					return s_ImageErrorLarge;
				}
				return s_ImageErrorLarge;
			}
		}

		internal static Bitmap ImageInfo
		{
			get
			{
				if (s_ImageInfo == null)
				{
					s_ImageInfo = Resources.Field_Delete;
					return s_ImageInfo;
				}
				return s_ImageInfo;
			}
		}

		private static Bitmap ImageInfoLarge
		{
			get
			{
				if (s_ImageInfoLarge == null)
				{
					s_ImageInfoLarge = Resources.Field_Delete;
					return s_ImageInfoLarge;
				}
				return s_ImageInfoLarge;
			}
		}

		internal static Bitmap ImageMandatory
		{
			get
			{
				if (s_ImageMandatory == null)
				{
					s_ImageMandatory = Resources.Field_Delete;
					return s_ImageMandatory;
				}
				return s_ImageMandatory;
			}
		}

		internal static Bitmap ImageWarning
		{
			get
			{
				if (s_ImageWarning == null)
				{
					s_ImageWarning = Resources.Field_Delete;
					return s_ImageWarning;
				}
				return s_ImageWarning;
			}
		}

		private static Bitmap ImageWarningLarge
		{
			get
			{
				if (s_ImageWarningLarge == null)
				{
					s_ImageWarningLarge = Resources.Field_Delete;
					return s_ImageWarningLarge;
				}
				return s_ImageWarningLarge;
			}
		}

		[Browsable(true)]
		[DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Category("Behavior")]
		[Localizable(true)]
		[Description("Large 32x32 image to be shown for notification.")]
		public Image LargeImage
		{
			get
			{
				if (m_LargeImage == null)
				{
					m_LargeImage = DefaultLargeImage(State);
				}
				return m_LargeImage;
			}
			set
			{
				m_LargeImage = value;
			}
		}

		public static Notification Mandatory
		{
			get
			{
				return s_MandatoryNotification;
			}
		}

		public string Message
		{
			get
			{
				return m_message;
			}
			set
			{
				m_message = value;
			}
		}

		public static Notification None
		{
			get
			{
				return s_NoneNotification;
			}
		}

		public State State
		{
			get
			{
				return m_state;
			}
			private set
			{
				m_state = value;
			}
		}

		public SuperToolTipInfo SuperToolTipInfo
		{
			get
			{
				return m_SuperToolTipInfo;
			}
			set
			{
				m_SuperToolTipInfo = value;
			}
		}

		static Notification()
		{
			// None uses State.None, which has no default icon. Mandatory uses the Custom state
			// with its Image set explicitly, because DefaultImage returns null for Custom.
			s_NoneNotification = new Notification(State.None);
			s_MandatoryNotification = new Notification(State.Custom)
			{
				Image = ImageMandatory
			};
		}

		public static Image DefaultImage(State imageState)
		{
			Image image;
			Image image1;
			// Each thread starts with a null table, so it is created here on first use.
			if (s_Images == null)
			{
				s_Images = new Dictionary<State, Image>();
			}
			// A cached entry is returned even when it is null, so states without a default icon
			// skip the switch after the first call.
			if (s_Images.TryGetValue(imageState, out image))
			{
				return image;
			}
			switch (imageState)
			{
				case State.Information:
				{
					image1 = ImageInfo;
					break;
				}
				case State.Warning:
				{
					image1 = ImageWarning;
					break;
				}
				case State.Error:
				{
					image1 = ImageError;
					break;
				}
				// None, Custom and any other state get no default small icon.
				default:
				{
					image1 = null;
					break;
				}
			}
			// Add cannot collide here because the key was just looked up and not found in this
			// thread's table.
			s_Images.Add(imageState, image1);
			return image1;
		}

		public static Image DefaultLargeImage(State imageState)
		{
			if (s_LargeImages == null)
			{
				s_LargeImages = new Dictionary<State, Image>();
			}
			Image image = null;
			// Unlike DefaultImage, a cached null counts as a miss, so states without a large
			// default go through the switch on every call. The null is then written back with the
			// indexer, which overwrites an existing entry instead of throwing.
			s_LargeImages.TryGetValue(imageState, out image);
			if (image == null)
			{
				switch (imageState)
				{
					case State.Information:
					{
						image = ImageInfoLarge;
						break;
					}
					case State.Warning:
					{
						image = ImageWarningLarge;
						break;
					}
					case State.Error:
					{
						image = ImageErrorLarge;
						break;
					}
					default:
					{
						image = null;
						break;
					}
				}
				s_LargeImages[imageState] = image;
			}
			return image;
		}

		/// <summary>
		/// Compares State, Animate and Message by value, and SuperToolTipInfo and both backing
		/// image fields by reference. Because it reads m_Image and m_LargeImage rather than the
		/// properties, an instance whose Image getter has already stored a default no longer equals
		/// an otherwise identical instance that was never read.
		/// </summary>
		public override bool Equals(object obj)
		{
			Notification notification = obj as Notification;
			if (notification == null || notification.State != State || notification.Animate != Animate || (object)notification.SuperToolTipInfo != (object)SuperToolTipInfo || !(notification.Message == Message) || (object)notification.m_Image != (object)m_Image)
			{
				return false;
			}
			return (object)notification.m_LargeImage == (object)m_LargeImage;
		}

		/// <summary>
		/// Hashing only State agrees with Equals, since notifications that are equal always share a
		/// State.
		/// </summary>
		public override int GetHashCode()
		{
			return State.GetHashCode();
		}

		/// <summary>
		/// Maps a null notification to State.None, so callers need no null check.
		/// </summary>
		internal static State GetState(Notification notification)
		{
			if (notification == null)
			{
				return State.None;
			}
			return notification.State;
		}
	}
}
