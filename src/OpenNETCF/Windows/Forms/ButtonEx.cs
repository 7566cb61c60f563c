/*
 * Draws a button entirely by itself into an off-screen bitmap the size of the control, then copies
 * that bitmap to the screen in one call. Each paint chooses colours and a background image by
 * state: disabled wins, then pressed, then normal. It then layers the icon, the text and the
 * border on top. Mouse and click overrides keep the pressed flag in step with the stylus, and
 * every property setter invalidates so the next paint shows the change. OnResize rebuilds the
 * bitmap, and the background-image setters call it so AutoSize and the buffer size stay current.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using OpenNETCF.Drawing;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
	/// <summary>
	///  Owner-drawn button with background images for the normal, pressed and disabled states
	/// </summary>
	public class ButtonEx : System.Windows.Forms.Control
	{
		#region private variables

		/// <summary>
		/// Off-screen surface that each paint fills and copies to the screen; OnResize disposes it
		/// and creates a new one, so it always matches the control's size.
		/// </summary>
		private Bitmap bitmapBuffer = null;
		/// <summary>
		/// Draws into bitmapBuffer and is disposed and recreated together with it in OnResize.
		/// </summary>
		private Graphics graphicsBuffer = null;

		/// <summary>
		/// Pressed state: set by a left mouse down, turned off and on as the stylus leaves and
		/// re-enters the button, and cleared on click.
		/// </summary>
		private bool _IsMouseDown = false;
		/// <summary>
		/// Color.Empty here and in the next two fields means "not set"; the property getters then
		/// fall back to a colour read from the parent or from BackColor.
		/// </summary>
		private Color backColor = Color.Empty;
		private Color activeBackColor = Color.Empty;
		private Color disabledBackColor = Color.Empty;
		private System.Windows.Forms.BorderStyle borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		private Color		borderColor	= Color.Black;
		private Color		disabledBorderColor	= SystemColors.GrayText;
		/// <summary>
		/// Images for the normal, pressed and disabled states; each is stretched over the whole
		/// client area, and a null one leaves only the plain state colour.
		/// </summary>
		private Image backgroundImage = null;
		private Image backgroundImagePressed = null;
		private Image backgroundImageDisabled = null;
		/// <summary>
		/// None means a click leaves the owning form's result unchanged.
		/// </summary>
		private DialogResult	dialogResult		= System.Windows.Forms.DialogResult.None;

		private Font		font			= new Font("Tahoma", 8, FontStyle.Regular);
		private Color		foreColor		= Color.Empty;
		private Color		activeForeColor	= Color.Empty;
		private Color		disabledForeColor	= SystemColors.GrayText;
		private Image		image			= null;
		private OpenNETCF.Drawing.ContentAlignment imageAlign	= OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
		private object		tag				= null;
		private OpenNETCF.Drawing.ContentAlignment textAlign	= OpenNETCF.Drawing.ContentAlignment.MiddleCenter;

		private bool autoSize = false;
		/// <summary>
		/// When true, every pixel of the icon that matches its top-left pixel is drawn transparent.
		/// </summary>
		private bool transparentImage = true;

		#endregion
		#region constructor
		public ButtonEx()
		{
		}

		#endregion
		#region public methodes

		/// <summary>
		/// Generate a button "Click" event
		/// </summary>
		public void PerformClick()
		{
			// Routed through OnClick, so a programmatic click also clears the pressed look and
			// applies DialogResult, as a tap does.
			OnClick(new EventArgs());
		}
		#endregion
		#region overrides methodes

		/// <summary>
		/// Left empty so the system does not erase the control before OnPaint; the buffer already
		/// covers every pixel, so drawing the background twice would only add flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Assign the corresponding background
			Image backgroundImgUsed = backgroundImage;
			// Disabled is checked first, so a disabled button never shows the pressed image. If
			// the image chosen for the state is null, no background image is drawn, even when a
			// normal image exists.
			if (this.Enabled == false)
				backgroundImgUsed = backgroundImageDisabled;
			else if (_IsMouseDown == true)
			{
				backgroundImgUsed = backgroundImagePressed;
			}

			#region Draw host control background color - for custom transparency

			// Clearing the whole buffer with the state colour wipes the previous frame; it shows
			// through wherever the background image or icon is transparent.
			if (this.Enabled)
			{
				if (_IsMouseDown)
					graphicsBuffer.Clear(this.ActiveBackColor);
				else
					graphicsBuffer.Clear(this.BackColor);
			}
			else
				graphicsBuffer.Clear(this.DisabledBackColor);

			#endregion

			#region Draw background image
			if (backgroundImgUsed != null)
			{
				// An empty ImageAttributes applies no colour changes; it is needed only because
				// this DrawImage overload takes one.
				ImageAttributes attr = new ImageAttributes();
				
				// The full source image is scaled to the client rectangle, so a 40×20 image on an
				// 80×30 button is stretched to 80×30.
				graphicsBuffer.DrawImage(backgroundImgUsed,
					this.ClientRectangle,
					0,
					0,
					backgroundImgUsed.Width,
					backgroundImgUsed.Height,
					GraphicsUnit.Pixel,
					attr);
				
				attr = null;
			}
			#endregion

			#region Draw button icon
			if (this.Image!=null)
			{
				Point	Origin		= Point.Empty;

				// The icon is drawn at its own size and is never scaled; only its top-left corner
				// comes from the alignment.
				Origin = GetLocationFromContentAlignment(this.ImageAlign,
					this.Image.Size);


				ImageAttributes attr = new ImageAttributes();
				if (transparentImage)
				{
					Color colorimgbg = this.BackgroundImageColor(this.Image);
					// Passing the same colour as both the low and high key makes exactly that one
					// colour transparent.
					attr.SetColorKey(colorimgbg, colorimgbg);
				}

				Rectangle destinationRect = new Rectangle(Origin.X, Origin.Y, image.Width, image.Height);
				graphicsBuffer.DrawImage(this.Image,
					destinationRect,
					0,
					0,
					this.Image.Width,
					this.Image.Height,
					GraphicsUnit.Pixel,
					attr);

			}
			#endregion

			#region Draw text
			// Text is measured with a separate Graphics obtained from CreateGraphics, which is
			// disposed at the end of this block.
			if(this.Text != null)
			{
				Point	Origin		= Point.Empty;
				SolidBrush		fontBrush	= null;
				Graphics		g			= null;
				SizeF			sizefa	= SizeF.Empty;
				Size			sizef	= Size.Empty;

				g = this.CreateGraphics();
				sizefa	= g.MeasureString (this.Text, this.Font);
				// The measured size is truncated, so a width of 45.7 becomes 45 before alignment.
				sizef.Width	= (int)sizefa.Width;
				sizef.Height	= (int)sizefa.Height;

				Origin	= this.GetLocationFromContentAlignment(this.TextAlign, sizef);

				if(this.Enabled)
				{
					if(_IsMouseDown)
						fontBrush = new SolidBrush(this.ActiveForeColor);
					else
						fontBrush = new SolidBrush(this.ForeColor);
				}
				else
					fontBrush = new SolidBrush(this.DisabledForeColor);



				// The string is drawn in one line at the origin with no wrapping or clipping, so
				// text wider than the button runs past its edges.
				graphicsBuffer.DrawString(this.Text,
					this.Font,
					fontBrush,
					Origin.X,
					Origin.Y
					);

				fontBrush.Dispose();
				g.Dispose();
			}
			#endregion

			#region Draw border
			Pen		pen	= null;
			if(this.Enabled)
				pen = new Pen(BorderColor);
			else
				pen = new Pen(DisabledBorderColor);

            // FixedSingle uses the state border colour. Fixed3D ignores BorderColor and uses
            // system colours: a ControlDark frame, ControlLight lines one pixel inside the top and
            // left edges, and WindowFrame lines on the outer bottom and right edges.
            switch(BorderStyle)
			{
				case (BorderStyle.Fixed3D):
					Pen penLT	= new Pen(System.Drawing.SystemColors.WindowFrame);
					Pen penRB	= new Pen(System.Drawing.SystemColors.ControlLight);
					pen.Dispose();
					pen			= new Pen(System.Drawing.SystemColors.ControlDark);

					graphicsBuffer.DrawRectangle(pen, 0, 0, this.Bounds.Width-2, this.Bounds.Height-2);

					graphicsBuffer.DrawLine(penRB,	1,					1,					this.Width-3,		1);
					graphicsBuffer.DrawLine(penRB,	1,					1,					1,					this.Height-3);
					
					graphicsBuffer.DrawLine(penLT,	0,					this.Height-1,		this.Width-1,		this.Height-1);	// bottom line
					graphicsBuffer.DrawLine(penLT,	this.Width-1,		0,					this.Width-1,		this.Height-1);	// right line

					penLT.Dispose();
					penRB.Dispose();
					break;

				case (BorderStyle.FixedSingle):
					// DrawRectangle covers width + 1 pixels, so Width-1 keeps the frame on the
					// last column; for an 80-pixel button it spans 0 to 79.
					graphicsBuffer.DrawRectangle(pen, 0, 0, this.Bounds.Width-1, this.Bounds.Height-1);
					break;

				case (BorderStyle.None):
				default:
					break;
			}
			pen.Dispose();

			#endregion

			// The finished frame reaches the screen in one copy, so half-drawn states are never
			// shown.
			e.Graphics.DrawImage(this.bitmapBuffer,0,0);
			
			base.OnPaint (e);
		}

		/// <summary>
		/// Returns the top-left point that places content of the given size inside the client area.
		/// The first matching row (bottom, middle or top) sets Y, and its three values are shifted
		/// down onto the low bits tested below, which set X. MAGIC_OFFSET keeps content 2 pixels
		/// inside an edge. For an 80×30 button and 20×10 content, MiddleCenter gives Y = 15 - 5 =
		/// 10 and X = 40 - 10 = 30, and BottomRight gives Y = 30 - 10 - 2 = 18 and X = 80 - 20 - 2
		/// = 58. If no row matches, (0,0) is returned.
		/// </summary>
		private Point GetLocationFromContentAlignment(OpenNETCF.Drawing.ContentAlignment alignment, Size sizeContent)
		{
			Point	Origin		= Point.Empty;
			byte MAGIC_OFFSET = 2;

			byte flag = 0;

			if((((int)alignment) & (int)(OpenNETCF.Drawing.ContentAlignment.BottomLeft | OpenNETCF.Drawing.ContentAlignment.BottomCenter | OpenNETCF.Drawing.ContentAlignment.BottomRight)) > 0)
			{
				Origin.Y = this.ClientRectangle.Height - sizeContent.Height - MAGIC_OFFSET ;
				flag =(byte)(((int)alignment) >> 8);
			}
			else if((((int)alignment) & (int)(OpenNETCF.Drawing.ContentAlignment.MiddleLeft | OpenNETCF.Drawing.ContentAlignment.MiddleCenter | OpenNETCF.Drawing.ContentAlignment.MiddleRight)) > 0)
			{
				// Integer division rounds down, so odd sizes place content half a pixel higher.
				Origin.Y = this.ClientRectangle.Height / 2 -sizeContent.Height / 2 ;
				flag =(byte)(((int)alignment) >> 4);
			}
			else if((((int)alignment) & (int)(OpenNETCF.Drawing.ContentAlignment.TopLeft | OpenNETCF.Drawing.ContentAlignment.TopCenter | OpenNETCF.Drawing.ContentAlignment.TopRight)) > 0)
			{
				Origin.Y = this.ClientRectangle.Y + MAGIC_OFFSET;
				flag =(byte)(alignment);
			}

			if ((flag & 2) > 0) // center
				Origin.X = this.ClientRectangle.Width/2 - sizeContent.Width / 2;
			else if ((flag & 1) > 0) // start
				Origin.X = this.ClientRectangle.X + MAGIC_OFFSET;
			else if ((flag & 4) > 0) // end
				Origin.X = this.ClientRectangle.Width - sizeContent.Width - MAGIC_OFFSET;

			return Origin;
		}

		protected override void OnClick(EventArgs e)
		{
			// Cleared before the click is raised, so the redraw and any handler both see the
			// normal state.
			_IsMouseDown = false;
			this.Invalidate();
			// Change the results if asked
			if (dialogResult != System.Windows.Forms.DialogResult.None
				&& TopLevelControl is Form)
				(TopLevelControl as Form).DialogResult = dialogResult;

			base.OnClick (e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// Repaints so the disabled colours and image take effect.
			this.Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button counts. The button also takes focus when it is pressed.
			if (e.Button == MouseButtons.Left)
			{
				_IsMouseDown = true;
				if (!this.Focused)
					this.Focus();
				this.Invalidate();
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While the stylus is held, the pressed look follows whether it is inside the button:
			// dragging out shows the normal state, and dragging back in shows the pressed state.
			// Because OnClick clears the flag, both paths end unpressed.
			if (e.Button == MouseButtons.Left)
				if (_IsMouseDown && !this.ClientRectangle.Contains(e.X, e.Y))
				{
					_IsMouseDown = false;
					this.Invalidate();
				}
				else if (!_IsMouseDown && this.ClientRectangle.Contains(e.X, e.Y))
				{
					_IsMouseDown = true;
					this.Invalidate();
				}
			
			base.OnMouseMove (e);
		}

		protected override void OnResize(EventArgs e)
		{
			// With AutoSize on, the control takes the normal background image's size; the pressed
			// and disabled images are not considered.
			if (this.autoSize && backgroundImage != null)
			{
				this.Width = backgroundImage.Width;
				this.Height = backgroundImage.Height;
			}

			// The old buffer is released before a new one is made at the current size.
			if(bitmapBuffer != null)
				bitmapBuffer.Dispose();

			if(graphicsBuffer != null)
				graphicsBuffer.Dispose();

			// The buffer is sized to Bounds, which is also what the border code uses for its
			// edges.
			bitmapBuffer= new Bitmap(this.Bounds.Width, this.Bounds.Height);
			graphicsBuffer = Graphics.FromImage(bitmapBuffer);

			this.Invalidate();

			base.OnResize (e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnTextChanged(e);
		}

		#endregion
		#region public ButtonEx control's properties

		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore code compatibility with the desktop framework.", false)]
		public bool TransparentImage
		{
			get {return this.transparentImage;}
			set
			{
				this.transparentImage = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the background color of this button
		/// </summary>
		public override Color BackColor
		{
			// An unset colour reads the parent's current BackColor each time, so it follows later
			// changes to the parent; without a parent, Color.Empty is returned.
			get
			{
				if(this.backColor == Color.Empty && this.Parent != null)
					return this.Parent.BackColor;
				else
					return this.backColor;
			}

			set
			{
				this.backColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the background color in when the button is pressed
		/// </summary>
		[System.Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore code compatibility with the desktop framework.", false)]
		public virtual Color ActiveBackColor
		{
			get
			{
				// An unset pressed background falls back to the parent's ForeColor, and
				// ActiveForeColor falls back to the parent's BackColor. The pressed state
				// therefore inverts the parent's colours: black text on white becomes white text
				// on black.
				if(this.activeBackColor == Color.Empty && this.Parent != null)
					return this.Parent.ForeColor;
				else
					return this.activeBackColor;
			}

			set
			{
				this.activeBackColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or Sets the background color of a disabled button
		/// </summary>
		[System.Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore code compatibility with the desktop framework.", false)]
		public virtual Color DisabledBackColor
		{
			get
			{
				// Falls back through BackColor, so an unset disabled colour matches the normal
				// background, or the parent's.
				if(this.disabledBackColor == Color.Empty)
					return this.BackColor;
				else
					return this.disabledBackColor;
			}

			set
			{
				this.disabledBackColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the border style used for this button
		/// </summary>
		public BorderStyle BorderStyle
		{
			get {return this.borderStyle;}
			set
			{
				this.borderStyle = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the border color
		/// </summary>
		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore full code compatibility with the desktop framework.", false)]
		public virtual Color BorderColor
		{
			get {return borderColor;}
			set
			{
				borderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the border color of a disabled button
		/// </summary>
		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore full code compatibility with the desktop framework.", false)]
		public virtual Color DisabledBorderColor
		{
			get {return disabledBorderColor;}
			set
			{
				disabledBorderColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or Sets the background image
		/// </summary>
		public virtual Image BackgroundImage
		{
			get
			{
				return this.backgroundImage;
			}
			set
			{
				// Calling OnResize applies AutoSize to the new image and rebuilds the buffer.
				this.backgroundImage = value;
				this.OnResize(null);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or Sets the background image in "when the button is pressed" state
		/// </summary>
		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore full code compatibility with the desktop framework.", false)]
		public virtual Image BackgroundImagePressed
		{
			get
			{
				return this.backgroundImagePressed;
			}
			set
			{
				this.backgroundImagePressed = value;
				this.OnResize(null);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or Sets the background image to use when the button is disabled
		/// </summary>
		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore full code compatibility with the desktop framework.", false)]
		public virtual Image BackgroundImageDisabled
		{
			get
			{
				return this.backgroundImageDisabled;
			}
			set
			{
				this.backgroundImageDisabled = value;
				this.OnResize(null);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the return value of the parent form when the button is clicked.
		/// </summary>
		public virtual DialogResult DialogResult
		{
			get { return this.dialogResult; }
			set { this.dialogResult = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if the button must automatically resize to fit the background image dimensions
		/// </summary>
		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore full code compatibility with the desktop framework.", false)]
		public bool AutoSize
		{
			get { return this.autoSize; }
			set
			{
				// Turned on with a background image, the control is resized to it.
				this.autoSize = value;
				if (this.autoSize && backgroundImage != null)
				{
					this.Width = backgroundImage.Width;
					this.Height = backgroundImage.Height;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the font used in this button
		/// </summary>
		public override Font Font
		{
			// Overrides the inherited font and defaults to Tahoma 8 regular; it never falls back
			// to the parent's font.
			get { return this.font; }
			set
			{
				this.font = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the Foreground color of this button. (Foreground is the text color)
		/// </summary>
		public override Color ForeColor
		{
			get
			{
				// Text colour falls back to the parent's ForeColor when unset.
				if(this.foreColor == Color.Empty && this.Parent != null)
					return this.Parent.ForeColor;
				else
					return this.foreColor;
			}

			set
			{
				this.foreColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the foreground color in "when the button is pressed"
		///  (Foreground is the text color)
		/// </summary>
		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore full code compatibility with the desktop framework.", false)]
		public virtual Color ActiveForeColor
		{
			get
			{
				if(this.activeForeColor == Color.Empty && this.Parent != null)
					return this.Parent.BackColor;
				else
					return this.activeForeColor;
			}

			set
			{
				this.activeForeColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or Sets the foregroud color to use when the button is disabled
		/// (Foreground is the text color)
		/// </summary>
		[Obsolete("It is recommended that this property be implemented in a derived class. This element will be removed in a future version to restore full code compatibility with the desktop framework.", false)]
		public virtual Color DisabledForeColor
		{
			// Has no parent fallback and starts as the system GrayText colour.
			get {return this.disabledForeColor;}
			set
			{
				this.disabledForeColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the Icon / Image that appears on the button
		/// </summary>
		public virtual Image Image
		{
			// Drawn at its natural size at ImageAlign; when TransparentImage is on, its top-left
			// pixel colour acts as the transparent key.
			get { return this.image; }
			set
			{
				this.image = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the alignment of the icon over the button
		/// </summary>
		public virtual OpenNETCF.Drawing.ContentAlignment ImageAlign
		{
			get { return this.imageAlign; }
			set
			{
				this.imageAlign = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the object containing data the programmer may associate with this button
		/// </summary>
		public virtual object Tag
		{
			// Kept in this class's own field rather than the inherited one; it is never used in
			// drawing.
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>
		/// Gets or sets the alignment of the text inside the button
		/// </summary>
		public virtual OpenNETCF.Drawing.ContentAlignment TextAlign
		{
			get { return this.textAlign; }
			set
			{
				this.textAlign = value;
				this.Invalidate();
			}
		}
		#endregion

		#region private code

		/// <summary>
		/// Copies the image into a new Bitmap and returns the colour of its top-left pixel. This
		/// runs on every paint while TransparentImage is on.
		/// </summary>
		private Color BackgroundImageColor(Image image)
		{
			Bitmap bmpSrc	= new Bitmap(image);
			Color	colorBG = bmpSrc.GetPixel(0,0);
			bmpSrc.Dispose();
			return colorBG;
		}


		#endregion
	}
}
