/*
 * Wraps one page's PrintPageEventArgs so report code can print the way a line printer does,
 * placing text, rules, boxes, circles and pictures at a shared cursor (mCX, mCY) that most text
 * calls move forward. The caller assigns PrintPage at the start of each PrintPage event; that
 * stores the Graphics, copies the printable area into Paper and puts the cursor at its top-left,
 * and every drawing method then uses that Graphics and those bounds. Font, colors and pen width
 * set through the properties apply to all later drawing. Paging is left to the caller: pEndOfPage
 * tests the cursor, pNewPage requests another page event and counts pages, and pEndDoc ends the
 * run. String helpers for quotes, line breaks and capitalization are kept alongside.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;

public class cPrintClass
{
	#region " variables "

	/// <summary>
	/// Header titles kept between pHeader calls; an empty argument leaves the stored value, so
	/// titles given once are reprinted on later pages.
	/// </summary>
	string msTitleMain = "";
	string msTitleSub = "";
	string msTitleSub2 = "";
	string msTitleSub3 = "";
	string msTitleSub4 = "";
	string msTitleSub5 = "";
	/// <summary>
	/// Current text font; the font properties replace it with a new Font instead of changing it in
	/// place.
	/// </summary>
	Font _Font = new Font("Times New Roman",10, FontStyle.Regular);
	/// <summary>
	/// Brush for all text, and the default outline color for boxes and circles when a negative
	/// color is passed.
	/// </summary>
	SolidBrush _DrawBrush = new SolidBrush(System.Drawing.Color.Black);
	/// <summary>
	/// White means no background; any other color makes the text methods paint a filled box behind
	/// the text first.
	/// </summary>
	private Color _FontBackColor = System.Drawing.Color.White;
	/// <summary>
	/// Outline pen width for boxes, circles and rounded rectangles.
	/// </summary>
	private int _DrawWidth = 1;
	/// <summary>
	/// Starts at 1; pNewPage adds one and pEndDoc sets it back to 1.
	/// </summary>
	private int mPageNumber = 1;
	
	/// <summary>
	/// Page bounds in the Graphics' page units, filled by the PrintPage setter with width and
	/// height swapped for landscape.
	/// </summary>
	struct typPage {
		public float Left;
		public float Right;
		public float Top;
		public float Bottom;
		public float Height;
		public float Width;
	}
	typPage Paper;

	const int CTrim = 1;
	
	/// <summary>
	/// Cursor where the next text starts; almost every public method reads it and many move it.
	/// </summary>
	float mCX = 0;
	float mCY = 0;
	/// <summary>
	/// Current page event; it stays null until PrintPage is set, so any member that touches
	/// Graphics throws a NullReferenceException before then.
	/// </summary>
	PrintPageEventArgs _Paper;
	#endregion
	
	#region " property declarations"

	public Font PrinterFont 
	{
		get { return _Font;}
		set  {_Font = value;}
	}
	public string PrinterFontName 
	{
		get { return _Font.Name;}
		set 
		{
			// An empty name falls back to Times New Roman while the size and style are kept.
			if(value.Length == 0) value = "Times New Roman";
			_Font = new Font(value,_Font.Size,_Font.Style);
		}
	}
	public bool FontBold 
	{
		get { return (_Font.Style & FontStyle.Bold) == FontStyle.Bold;}
		set 
		{
			if(value)
			{
				// OR adds the flag whether or not it is already set.
				_Font = new Font(_Font,(_Font.Style | FontStyle.Bold));
			}
			else
			{
				// XOR clears the bit only because it is known to be set here; without this check
				// XOR would turn the style on.
				if((_Font.Style & FontStyle.Bold) == FontStyle.Bold)
				{
					_Font = new Font(_Font,(_Font.Style ^ FontStyle.Bold));
				}
			}
		}
	}
	public bool FontItalic 
	{
		get { return (_Font.Style & FontStyle.Italic) == FontStyle.Italic;}
		set 
		{
			if(value)
			{
				_Font = new Font(_Font,( _Font.Style | FontStyle.Italic ));
			}
			else
			{
				if((_Font.Style & FontStyle.Italic) == FontStyle.Italic)
				{
					_Font = new Font(_Font,_Font.Style ^ FontStyle.Italic);
				}
			}
		}
	}
	public bool FontStrikeout 
	{
		get { return (_Font.Style & FontStyle.Strikeout) == FontStyle.Strikeout;}
		set 
		{
			if(value)
			{
				_Font = new Font(_Font,( _Font.Style | FontStyle.Strikeout ));
			}
			else
			{
				if((_Font.Style & FontStyle.Strikeout) == FontStyle.Strikeout)
				{
					_Font = new Font(_Font,_Font.Style ^ FontStyle.Strikeout);
				}
			}
		}
	}
	public bool FontUnderline 
	{
		get { return (_Font.Style & FontStyle.Underline) == FontStyle.Underline;}
		set 
		{
			if(value)
			{
				_Font = new Font(_Font,( _Font.Style | FontStyle.Underline ));
			}
			else
			{
				if((_Font.Style & FontStyle.Underline) == FontStyle.Underline)
				{
					_Font = new Font(_Font,_Font.Style ^ FontStyle.Underline);
				}
			}
		}
	}
	public float FontSize 
	{
		get { return _Font.Size;}
		// Building from name and size alone drops bold, italic, underline and strikeout back to
		// regular.
		set  {_Font = new Font(_Font.Name,value);}
	}
	public string FontName 
	{
		get { return _Font.Name;}
		// As with FontSize, the style is reset to regular.
		set  {_Font = new Font(value,_Font.Size);}
	}
	public Color FontForeColor 
	{
		get { return _DrawBrush.Color;}
		// A new brush is made on each set, so boxes that default to the fore color pick up the
		// change too.
		set  {_DrawBrush = new SolidBrush(value);}
	}
	public Color FontBackColor 
	{
		get { return _FontBackColor;}
		set  {_FontBackColor = value;}
	}
	public float FontHeight
	{
		// Line height is measured from a fixed sample string in the current font; PrintPage must
		// be set first.
		get { return _Paper.Graphics.MeasureString("Morgan",_Font).Height;}
	}
	public float FontWidth(string tString)
	{
		return _Paper.Graphics.MeasureString(tString,_Font).Width;
	}
	public int DrawWidth 
	{
		get { return _DrawWidth;}
		set {_DrawWidth = value;}
	}
	public float CurrentX 
	{
		get { return mCX;}
		set {mCX = value;}
	}
	public float CurrentY 
	{
		get { return mCY;}
		set {mCY = value;}
	}
	/// <summary>
	/// Passes straight through to the event, where it tells the print framework whether another
	/// PrintPage event follows.
	/// </summary>
	public bool HasMorePages 
	{
		get { return _Paper.HasMorePages;}
		set {_Paper.HasMorePages = value;}
	}
	public PrintPageEventArgs PrintPage
	{
		set
		{
			_Paper = value;
			// Mono's printer Graphics takes a unit as a point and ignores PageUnit; the layout is in 1/100 inch.
			if (Type.GetType("Mono.Runtime") != null) _Paper.Graphics.Transform = new Matrix(0.72f, 0, 0, 0.72f, 0, 0);
			// Must be set at the start of each PrintPage event, before any drawing, so bounds and
			// cursor match that page.
			// Mono leaves PrintableArea empty; the page bounds are then the printable area.
			RectangleF area = _Paper.PageSettings.PrintableArea.IsEmpty ? (RectangleF)_Paper.PageBounds : _Paper.PageSettings.PrintableArea;
			Paper.Top = area.Top;
			Paper.Left = area.Left;
			// In landscape the rectangle is read with its axes swapped; for example a printable
			// area 850 wide and 1100 high gives Paper.Width 1100 and Paper.Height 850.
			if (_Paper.PageSettings.Landscape == true)
			{
				Paper.Width = area.Height;
				Paper.Right = area.Bottom;
				Paper.Height = area.Width;
				Paper.Bottom = area.Right;
			}
			else
			{
				Paper.Width = area.Width;
				Paper.Right = area.Right;
				Paper.Height = area.Height;
				Paper.Bottom = area.Bottom;
			}
			// Each page starts with the cursor at the top-left of the printable area.
			mCX = Paper.Left;
			mCY = Paper.Top;
		}
	}
		
	public int PageNumber 
	{
		get {return mPageNumber;}
	}
	public float PageLeft 
	{
		get {return Paper.Left;}
	}
	public float PageTop 
	{
		get {return Paper.Top;}
	}
	public float PageWidth 
	{
		get {return Paper.Width;}
	}
	public float PageHeight
	{
		get {return Paper.Height;}
	}
	/// <summary>
	/// The -1 sentinel that methods read as "use the cursor" or "use the default" for a position or
	/// size.
	/// </summary>
	public float None 
	{
		get {return -1f;}
	}
	public bool Landscape 
	{
		get {return _Paper.PageSettings.Landscape;}
		set {_Paper.PageSettings.Landscape = value;}
	}

	#endregion
	
	#region " cPrint Methods"

	/// <summary>
	/// Draws text inside the band from LeftMargin to RightMargin at the cursor's height, trimmed at
	/// a word if it is too long; an empty string with SameLine false only moves down one line. The
	/// text is drawn at LeftMargin, while the background box and the SameLine advance start from
	/// mCX.
	/// </summary>
	public void pPrintCut(string PrintVar,float LeftMargin,float RightMargin,bool SameLine)
	{
		if(PrintVar.Length == 0)
		{
			if(SameLine == false)
			{
				float newFontHeight = _Paper.Graphics.MeasureString("Morgan",_Font).Height;
				mCX = Paper.Left;
				// Lines advance by font height less 1, the same spacing every text method uses.
				mCY = mCY + newFontHeight - 1;
			}
		}
		else
		{
			float newFontHeight = _Paper.Graphics.MeasureString(PrintVar,_Font).Height;
			float newFontWidth = _Paper.Graphics.MeasureString(PrintVar,_Font).Width;
			
			RectangleF R1 = new RectangleF(LeftMargin,mCY,RightMargin - LeftMargin,newFontHeight);
			StringFormat newtStringFormat = new StringFormat();
			newtStringFormat.Trimming = StringTrimming.Word;
			
			// Width is capped at the band so the background box and the cursor move never exceed
			// it.
			if(newFontWidth > (RightMargin - LeftMargin))
			{
				newFontWidth = (RightMargin - LeftMargin);
			}

			if(_FontBackColor != Color.White)
			{
				pBox(mCX,mCY,newFontWidth,newFontHeight - 2,System.Drawing.ColorTranslator.ToOle(_FontBackColor),-1,true);
			}
			_Paper.Graphics.DrawString(PrintVar,_Font,_DrawBrush,R1,newtStringFormat);
			if(SameLine)
			{
				mCX += newFontWidth;
			}
			else
			{
				mCY += newFontHeight - 1;
				mCX = Paper.Left;
			}
		}
	}
	/// <summary>
	/// Wraps text into the area from the cursor to RightMargin and down to the page bottom;
	/// MeasureString reports how many characters fit, only those are drawn, and HasMorePages is set
	/// when any are left over. Returns the new cursor Y.
	/// </summary>
	public float pPrintM(string PrintVar,float LeftMargin,float RightMargin,bool PrintCentered,bool SameLine)
	{
		// A negative LeftMargin keeps the cursor's X; a cursor at or past the page width goes back
		// to the left edge.
		if(LeftMargin >= 0) mCX = LeftMargin;
		if(mCX >= Paper.Width) mCX = Paper.Left;
		// A RightMargin left of the cursor or past the page, such as -1, becomes the page width.
		if(RightMargin < mCX | RightMargin > Paper.Width) RightMargin = Paper.Width;
		int CharsPrinted=0;
		int LinesPrinted=0;
		string Printed = null;	
			
		StringFormat myStringFormat = new StringFormat();
		float newFontHeight = _Paper.Graphics.MeasureString(PrintVar,_Font).Height;
		RectangleF R1 = new RectangleF(mCX,mCY,RightMargin - mCX,Paper.Height - mCY);
		// The fit area is one line shorter than the space left so the last counted line still
		// lands on the page.
		SizeF R2 = new SizeF(RightMargin - mCX,Paper.Height - mCY - newFontHeight);
		myStringFormat.Trimming = StringTrimming.Word;
		
		if(PrintCentered) myStringFormat.Alignment = StringAlignment.Center;
		
		_Paper.Graphics.MeasureString(PrintVar,_Font,R2,myStringFormat,out CharsPrinted,out LinesPrinted);
		Printed = PrintVar.Substring(0,CharsPrinted);
		_Paper.Graphics.DrawString(Printed,_Font,_DrawBrush,R1,myStringFormat);
		if(CharsPrinted < PrintVar.Length)
		{
			PrintVar = PrintVar.Substring(CharsPrinted);
			_Paper.HasMorePages = true;
		}
		else
		{
			_Paper.HasMorePages = false;
		}
		
		if(SameLine)
		{
			mCX = RightMargin;
		}
		else
		{
			// The cursor moves down by whole lines drawn; 3 lines at height 16 moves it 48.
			mCY = mCY + (newFontHeight * LinesPrinted);
			mCX = Paper.Left;
		}
		return mCY;
	}
	/// <summary>
	/// Prints one line at the cursor; text too wide for what is left of the page goes to pPrintM
	/// with RightMargin -1, which wraps it at the page width.
	/// </summary>
	public void pPrint(string PrintVar,float LeftMargin,bool SameLine)
	{
		if(PrintVar.Length == 0)
		{
			if(SameLine == false)
			{
				float newFontHeight = _Paper.Graphics.MeasureString("Morgan",_Font).Height;
				mCX = Paper.Left;
				mCY = mCY + newFontHeight - 1;
			}
		}
		else
		{
			float newPagewidth = Paper.Width;
			if(LeftMargin >= 0) mCX = LeftMargin;
			if(mCX >= newPagewidth) mCX = Paper.Left;
			float newFontWidth = _Paper.Graphics.MeasureString(PrintVar,_Font).Width;
			// Compares the text's right end with the page width; for example, cursor 700 plus
			// width 200 past a width of 850 takes the wrapping path.
			if((mCX + newFontWidth) > Paper.Width)
			{
				pPrintM(PrintVar,LeftMargin,-1,false,SameLine);
			}
			else
			{
				float newFontHeight = _Paper.Graphics.MeasureString(PrintVar,_Font).Height;
				if(_FontBackColor != Color.White)
				{
					pBox(mCX,mCY,newFontWidth,newFontHeight - 2,System.Drawing.ColorTranslator.ToOle(_FontBackColor),-1,true);
				}
				_Paper.Graphics.DrawString(PrintVar,_Font,_DrawBrush,mCX,mCY);
				if(SameLine)
				{
					mCX += newFontWidth;
				}
				else
				{
					mCY += newFontHeight - 1;
					mCX = Paper.Left;
				}
			}
		}
	}
	/// <summary>
	/// Splits the text at each Environment.NewLine and centers each piece in the column of ColWidth
	/// that starts at LeftMargin; only the last piece honors SameLine, the earlier ones always end
	/// their line. A break at index 0 is not split, so the rest prints as one piece.
	/// </summary>
	public void pCenter(string PrintVar,bool SameLine,float ColWidth,float LeftMargin)
	{
		int i=0;
		string newString = null;
		float returnWidth = 0f;
		
		// make sure somebody doesnt try to start printing on the left edge of the paper. Check printer Setup.
		if(LeftMargin < Paper.Left) LeftMargin = Paper.Left;
		// ColWidth -1 means the rest of the page from LeftMargin.
		if(ColWidth == -1) ColWidth = Paper.Width - LeftMargin;		
		
		do
		{
		i = PrintVar.IndexOf(Environment.NewLine);
		if(i > 0)
		{
			newString = PrintVar.Substring(0,i);
			// Skips two characters past the break to start the next piece.
			PrintVar = PrintVar.Substring(i + 2);
		}
		else
		{
			newString = PrintVar;
		}
		returnWidth = _Paper.Graphics.MeasureString(newString,_Font).Width;
		// Pieces wider than the page are wrapped and centered by pPrintM within the column.
		if(returnWidth > Paper.Width)
		{
			pPrintM(newString,LeftMargin,LeftMargin + ColWidth ,true,SameLine && (i <= 0));
		}
		else
		{
			// Left offset is half the spare column width; for LeftMargin 50, ColWidth 600 and text
			// width 200 the cursor X is 50 + 200 = 250.
			mCX = (LeftMargin) + ((ColWidth - returnWidth) / 2);
			// None makes pPrint start at the cursor X just set.
			pPrint(newString,None,(SameLine && (i <= 0)));
		}
		}while(i >= 1);
	}
	/// <summary>
	/// Draws text so it ends at RightMargin, and on the same line leaves the cursor X at
	/// RightMargin. A negative RightMargin means the text starts at the cursor. For RightMargin 500
	/// and width 120 the text starts at 380.
	/// </summary>
	public void pRightJust(string PrintVar,float RightMargin,bool SameLine)
	{
		float newFontWidth = _Paper.Graphics.MeasureString(PrintVar,_Font).Width;
		float newFontHeight = _Paper.Graphics.MeasureString(PrintVar,_Font).Height;
		
		if(RightMargin < 0) RightMargin = mCX + newFontWidth;
		mCX = RightMargin;
	
		RightMargin -= newFontWidth;
	
		if(_FontBackColor != Color.White)
		{
			pBox(RightMargin,mCY,newFontWidth,newFontHeight - 1,System.Drawing.ColorTranslator.ToOle(_FontBackColor),-1,true);
		}
		_Paper.Graphics.DrawString(PrintVar,_Font,_DrawBrush,RightMargin,mCY);
		if(SameLine == false)
		{
			mCY += newFontHeight - 1;
			mCX = Paper.Left;
		}
	}
	/// <summary>
	/// Draws text ending xFromRight before the page width. The background box is placed at the
	/// cursor, not at the text. With SameLine the cursor does not move; otherwise it moves down a
	/// line with X at Paper.Width - xFromRight.
	/// </summary>
	public void pRightTab(string PrintVar,float xFromRight,bool SameLine)
	{
		float newFontWidth = _Paper.Graphics.MeasureString(PrintVar,_Font).Width;
		float newFontHeight = _Paper.Graphics.MeasureString(PrintVar,_Font).Height;
	
		if(_FontBackColor != Color.White)
		{
			pBox(mCX,mCY,newFontWidth,newFontHeight - 1,System.Drawing.ColorTranslator.ToOle(_FontBackColor),-1,true);
		}
		_Paper.Graphics.DrawString(PrintVar,_Font,_DrawBrush,Paper.Width - newFontWidth - xFromRight,mCY);
		if(!SameLine)
		{
			mCY += (newFontHeight - 1);
			mCX = Paper.Width - xFromRight;
		}
	}
	
	public void pPrintRotated(string PrintVar,float X,float Y,float Degrees)
	{
		// Rotates about (X, Y) by drawing at the origin of a translated, rotated transform; the
		// cursor is not used or moved.
		_Paper.Graphics.ResetTransform();
		_Paper.Graphics.TranslateTransform(X,Y);
		_Paper.Graphics.RotateTransform(Degrees);
		_Paper.Graphics.DrawString(PrintVar,_Font,_DrawBrush,0,0);
     	_Paper.Graphics.ResetTransform();
	}

	/// <summary>
	/// Draws U+00B7 in the Symbol font at the cursor and moves the cursor X past it, without ending
	/// the line.
	/// </summary>
	public void pBullet(float LeftMargin)
	{
		string newline = new string('\u00B7',1);
		Font tempFont = new Font("Symbol",_Font.Size,FontStyle.Regular);
		float newFontWidth = _Paper.Graphics.MeasureString(newline,tempFont).Width;
		if(LeftMargin >= 0) mCX = LeftMargin;
		if(mCX >= Paper.Width) mCX = Paper.Left;
		_Paper.Graphics.DrawString(newline,tempFont,_DrawBrush,mCX,mCY);
		mCX += newFontWidth;
	}
	/// <summary>
	/// Moves down by the height of the current font at a quarter of its size, at least 1; a
	/// 10-point font moves by the height of 2.5 points. The temporary font is disposed.
	/// </summary>
	public void pQuarterSpace()
	{
		float newFontSize = _Font.Size / 4;
		if(newFontSize < 1) newFontSize = 1;
		Font tempFont = new Font(_Font.Name,newFontSize,_Font.Style);
		float newFontHeight = _Paper.Graphics.MeasureString("Morgan",tempFont).Height;
		mCX = Paper.Left;
		mCY = mCY + newFontHeight - 1;
		tempFont.Dispose();
	}
	public void pHalfSpace()
	{
		// Same as pQuarterSpace at half size; 10 points gives 5.
		float newFontSize = _Font.Size / 2;
		if(newFontSize < 1) newFontSize = 1;
		Font tempFont = new Font(_Font.Name,newFontSize,_Font.Style);
		float newFontHeight = _Paper.Graphics.MeasureString("Morgan",tempFont).Height;
		mCX = Paper.Left;
		mCY = mCY + newFontHeight - 1;
		tempFont.Dispose();
	}
	public void p15Space()
	{
		// One and a half times the font size; 10 points gives 15.
		float newFontSize = _Font.Size + (_Font.Size / 2);
		if(newFontSize < 1) newFontSize = 1;
		Font tempFont = new Font(_Font.Name,newFontSize,_Font.Style);
		float newFontHeight = _Paper.Graphics.MeasureString("Morgan",tempFont).Height;
		mCX = Paper.Left;
		mCY = mCY + newFontHeight - 1;
		tempFont.Dispose();
	}
	/// <summary>
	/// Draws a vertical line; a -1 position takes the cursor, and a -1 bottom stops two 10-point
	/// lines above the page height. The cursor is not moved.
	/// </summary>
	public void pVerticalLine(float LeftPos,float TopPos,float BottomPos,int LineWidth)
	{
		Pen pensLine = new Pen(_DrawBrush,LineWidth);
		if(BottomPos == -1)
		{
			Font tempFont = new Font(_Font.Name,10,FontStyle.Regular);
			float newFontHeight = _Paper.Graphics.MeasureString("Morgan",tempFont).Height;
			BottomPos = Paper.Height - (newFontHeight * 2);
		}
		if(LeftPos == -1) LeftPos = mCX;
		// An X past the page width is pulled to 10 units inside it.
		if(LeftPos > Paper.Width) LeftPos = Paper.Width - 10f;
		if(TopPos == -1) TopPos = mCY;
		_Paper.Graphics.DrawLine(pensLine,LeftPos,TopPos,LeftPos,BottomPos);
		pensLine.Dispose();
	}
	/// <summary>
	/// Draws a horizontal rule at the cursor's Y; IncludeSpace adds 3 units before and after, and a
	/// RightMargin at or left of LeftMargin runs the rule to the page width.
	/// </summary>
	public void pLine(float LeftMargin,float RightMargin,int LineWidth,bool IncludeSpace)
	{
		Pen pensLine = new Pen(_DrawBrush,LineWidth);
		if(LeftMargin == -1) LeftMargin = Paper.Left;
		if(IncludeSpace) mCY += 3;
		if(RightMargin <= LeftMargin) RightMargin = Paper.Width;
		_Paper.Graphics.DrawLine(pensLine,LeftMargin,mCY,RightMargin,mCY);
		if(IncludeSpace) mCY += 3;
	}
	public void pDoubleLine(float LeftMargin,float RightMargin,int LineWidth,bool IncludeSpace)
	{
		Pen pensLine = new Pen(_DrawBrush,LineWidth);
		if(LeftMargin == -1) LeftMargin = Paper.Left;
		if(IncludeSpace) mCY += 3;
		if(RightMargin <= LeftMargin) RightMargin = Paper.Width;
		_Paper.Graphics.DrawLine(pensLine,LeftMargin,mCY,RightMargin,mCY);
		// The second rule is always 3 units below the first, with or without IncludeSpace.
		mCY += 3;
		_Paper.Graphics.DrawLine(pensLine,LeftMargin,mCY,RightMargin,mCY);
		if(IncludeSpace) mCY += 3;
	}

	public void pBoxHatch(
		float bLeft,
		float bTop,
		float bWidth,float bHeight,
		System.Drawing.Color LineColor,
		System.Drawing.Color FillColor,
		System.Drawing.Drawing2D.HatchStyle FillType)
	{
		// LineColor is the hatch foreground and FillColor its background; the outline uses
		// LineColor at DrawWidth. No defaults or clamping are applied here.
		HatchBrush newBrush = new HatchBrush(FillType,LineColor,FillColor);
		_Paper.Graphics.FillRectangle(newBrush,bLeft,bTop,bWidth,bHeight);
		_Paper.Graphics.DrawRectangle(new Pen(LineColor,_DrawWidth),bLeft,bTop,bWidth,bHeight);
	}
	/// <summary>
	/// Colors are OLE color integers; a negative line color takes the text brush color and a
	/// negative fill takes the line color. A -1 position means the cursor, positions are clamped to
	/// the paper's top-left, a width under 1 runs to the right edge and a height under 1 is one
	/// line. The cursor is not moved.
	/// </summary>
	public void pBox(
		float bLeft,
		float bTop,
		float bWidth,
		float bHeight,
		int ColorLine,
		int ColorFill,
		bool FilledBox)
	{
		float newFontHeight = _Paper.Graphics.MeasureString("Morgan",_Font).Height;
		System.Drawing.Color newColorLine = new System.Drawing.Color();
System.Drawing.Color newColorFill = new System.Drawing.Color();
		if(ColorLine < 0)
		{
			newColorLine = _DrawBrush.Color;
		}
		else
		{
			newColorLine = System.Drawing.ColorTranslator.FromOle(ColorLine);
		}
		if(ColorFill < 0)
		{
			newColorFill = newColorLine;
		}
		else
		{
			newColorFill = System.Drawing.ColorTranslator.FromOle(ColorFill);
		}
		if(bLeft == -1) bLeft = mCX;
		if(bTop == -1) bTop = mCY;
		if(bLeft < Paper.Left)  bLeft = Paper.Left;
		if(bTop < Paper.Top)  bTop = Paper.Top;
		if(bWidth < 1) bWidth = Paper.Width - bLeft;
		if(bHeight < 1) bHeight = newFontHeight;

		if(FilledBox)
		{
			_Paper.Graphics.FillRectangle(new SolidBrush(newColorFill),bLeft,bTop,bWidth,bHeight);
			_Paper.Graphics.DrawRectangle(new Pen(newColorLine,_DrawWidth),bLeft,bTop,bWidth,bHeight);
		}
		else
		{
			_Paper.Graphics.DrawRectangle(new Pen(newColorLine,_DrawWidth),bLeft,bTop,bWidth,bHeight);
		}
	}
	/// <summary>
	 /// args set defaults to prevent invalid values to ensure
	 /// old versions of this vb6 program work correctly
	 /// </summary>
	 /// <param name="bLeft"></param>
	 /// <param name="bTop"></param>
	 /// <param name="bWidth"></param>
	 /// <param name="bHeight"></param>
	 /// <param name="Radius"></param>
	 /// <param name="ColorLine"></param>
	 /// <param name="ColorFill"></param>
	 /// <param name="FilledBox"></param>
	 public void pRoundedBox(float bLeft,float bTop,float bWidth,float bHeight,float Radius,int ColorLine,int ColorFill,bool FilledBox)
	{
		// Unlike pBox, a top above the paper (including -1) becomes the cursor's Y, and widths and
		// heights of 0 or less get the defaults.
		float newFontHeight = _Paper.Graphics.MeasureString("Morgan",_Font).Height;
System.Drawing.Color newColorLine = new System.Drawing.Color();
System.Drawing.Color newColorFill = new System.Drawing.Color();

		if(ColorLine < 0)
		{
		newColorLine = this.FontForeColor;
		}
		else
		{
		newColorLine = System.Drawing.ColorTranslator.FromOle(ColorLine);
		}

		if(ColorFill < 0)
		{
		newColorFill = newColorLine;
		}
		else
		{
		newColorFill = System.Drawing.ColorTranslator.FromOle(ColorFill);
		}

		Pen newpenBorder = null;
		//Must be null passed in for compiler
		
		//ensure that bleft, btop are inside paper area that is printable
		if(bLeft < Paper.Left) bLeft = Paper.Left;
		if(bTop < Paper.Top)  bTop = mCY;

		//check if bWidth and bHeight values are valid
		if(bWidth <= 0) bWidth =  Paper.Width - bLeft;
		if(bHeight <= 0) bHeight = newFontHeight;

		if(FilledBox == false)
		{
		newpenBorder = new Pen(newColorLine);
		DrawRoundedRectangle(newpenBorder,bLeft,bTop,bWidth,bHeight,Radius);
		}
		// draw the box background
		if(FilledBox)
		{
		SolidBrush MyBrush = new System.Drawing.SolidBrush(newColorFill);
		// An inset pen half the box height wide covers the band from every edge to the center,
		// which fills the box; a height of 40 gives a pen 20 wide.
		newpenBorder = new System.Drawing.Pen(MyBrush,bHeight / 2);
		Graphics g = this._Paper.Graphics;
		newpenBorder.Alignment = PenAlignment.Inset;
		DrawRoundedRectangle(newpenBorder,bLeft,bTop,bWidth,bHeight,Radius);
		}
		// The outline is drawn last in the line color so it shows on top of any fill.
		newpenBorder = new Pen(newColorLine);
		DrawRoundedRectangle(newpenBorder,bLeft,bTop,bWidth,bHeight,Radius);
		
	}
	public void pCircleHatch(
		float X,
		float Y,
		float Radius,
		System.Drawing.Color LineColor,
		System.Drawing.Color FillColor,
		System.Drawing.Drawing2D.HatchStyle FillType)
	{
		HatchBrush newBrush = new HatchBrush(FillType,LineColor,FillColor);
		// X and Y are the center; the bounding square has sides of 2 * Radius.
		_Paper.Graphics.FillEllipse(newBrush,new RectangleF(X - Radius,Y- Radius,2 * Radius,2 * Radius));
		_Paper.Graphics.DrawEllipse(new Pen(LineColor,_DrawWidth),new RectangleF(X - Radius,Y- Radius,2 * Radius,2 * Radius));
	}
	/// <summary>
	/// Takes the same OLE color defaults as pBox, with X and Y as the center; nothing is clamped
	/// and the cursor is not moved.
	/// </summary>
	public void pCircle(
		float X,
		float Y,
		float Radius,
		int ColorLine,
		int ColorFill,
		bool FilledCircle)
	{
		System.Drawing.Color newColorLine = new System.Drawing.Color();
		System.Drawing.Color newColorFill = new System.Drawing.Color();
		
		if(ColorLine < 0)
		{
			newColorLine = FontForeColor;
		}
		else
		{
			newColorLine = System.Drawing.ColorTranslator.FromOle(ColorLine);
		}
		if(ColorFill < 0)
		{
			newColorFill = newColorLine;
		}
		else
		{
			newColorFill = System.Drawing.ColorTranslator.FromOle(ColorFill);
		}

		if(FilledCircle)
		{
		_Paper.Graphics.FillEllipse(new SolidBrush(newColorFill),new RectangleF(X - Radius,Y - Radius,2 * Radius,2 * Radius));
		_Paper.Graphics.DrawEllipse(new Pen(newColorLine,_DrawWidth),new RectangleF(X - Radius,Y - Radius,2 * Radius,2 * Radius));
		}
		else
		{
		_Paper.Graphics.DrawEllipse(new Pen(newColorLine,_DrawWidth),new RectangleF(X - Radius,Y - Radius,2 * Radius,2 * Radius));
		}
	}
	/// <summary>
	/// Prints periods on the current line until the cursor X reaches RightMargin; RightMargin comes
	/// first. A LeftMargin above 0 sets the start. The test runs before each dot, so the last one
	/// can pass RightMargin.
	/// </summary>
	public void pDots(float RightMargin,float LeftMargin)
	{
		if (LeftMargin > 0) mCX = LeftMargin;
		if (mCX < RightMargin)
		{
			do {
				pPrint(".",None,true);
			} while (mCX < RightMargin);
		}
	}
	/// <summary>
	/// Draws the footer in a 9-point regular font of the current family, 1.5 line heights above the
	/// page height and starting at X 350, then puts the saved font back. The cursor stays on the
	/// footer line.
	/// </summary>
	public void pFooter(string FooterText)
	{
		Font saveFont = _Font;
		
		DateTime PrintDate = System.DateTime.Now;
		_Font = new Font(_Font.Name,9,FontStyle.Regular);
		float newFontHeight = _Paper.Graphics.MeasureString(FooterText,_Font).Height;
		mCY = (float)(Paper.Height - (newFontHeight * 1.5));
		pPrint(FooterText,350,true);
		_Font = saveFont;
	}
	/// <summary>
	/// True once the cursor is within 60 units of the page height; with height 1050 that is any Y
	/// past 990.
	/// </summary>
	public bool pEndOfPage()
	{
		return (Paper.Height - 60) < mCY;
	}
	/// <summary>
	/// Returns without drawing when neither this call nor an earlier one gave a main title.
	/// Non-empty arguments replace the stored titles, then each stored title is centered from the
	/// top of the page in 6-point Arial, followed by a half space. The cursor is left below the
	/// header and the caller's font is put back.
	/// </summary>
	public void pHeader(string MainTitle,string SubTitle,string SubTitle2,string SubTitle3,string SubTitle4,string SubTitle5,bool ItalicMain)
	{
		Font saveFont = _Font;
		FontStyle saveStyle = FontStyle.Bold;
		if(MainTitle.Length == 0 & msTitleMain.Length == 0)return;
		mCY = Paper.Top;
		mCX = Paper.Left;
		if(MainTitle.Length > 0) msTitleMain = MainTitle;
		if(SubTitle.Length > 0) msTitleSub = SubTitle;
		if(SubTitle2.Length > 0) msTitleSub2 = SubTitle2;
		if(SubTitle3.Length > 0) msTitleSub3 = SubTitle3;
		if(SubTitle4.Length > 0) msTitleSub4 = SubTitle4;
		if(SubTitle5.Length > 0) msTitleSub5 = SubTitle5;
		if(ItalicMain)saveStyle |= FontStyle.Italic;
		_Font =  new Font("Arial",6,FontStyle.Regular);
		pCenter(msTitleMain,false,None,None);
		_Font = new Font(_Font.Name,6,FontStyle.Regular);
		if(msTitleSub.Length > 0) pCenter(msTitleSub,false,None,None);
		if(msTitleSub2.Length > 0) pCenter(msTitleSub2,false,None,None);
		if(msTitleSub3.Length > 0) pCenter(msTitleSub3,false,None,None);
		if(msTitleSub4.Length > 0) pCenter(msTitleSub4,false,None,None);
		if(msTitleSub5.Length > 0) pCenter(msTitleSub5,false,None,None);
		pHalfSpace();
		
		_Font = saveFont;
	
	}
	public void pNewPage()
	{
		// Must run during a page event so the framework raises another; the PrintPage setter
		// resets the cursor again on that next event.
		_Paper.HasMorePages = true;
		mPageNumber += 1;
		mCY = Paper.Top;
		mCX = Paper.Left;
	}
	public void pEndDoc()
	{
		// Clearing HasMorePages ends the print job after this page, and the page count starts
		// again at 1.
		_Paper.HasMorePages = false;
		mPageNumber = 1;
		mCY = Paper.Top;
		mCX = Paper.Left;
	}
	/// <summary>
	/// Draws an image at a given or fitted size. If one dimension is 0 or less the other is used
	/// for both, and if both are, the image fits the page. A -1 margin means the left edge or a
	/// centered position.
	/// </summary>
	public void pPrintPicture(ref Image newPic,float LeftMargin,float TopMargin,float pWidth,float pHeight,bool ScaleToFit, bool MaintainRatio)
	{
		float X = 0f;
		float Y = 0f;
		float printWidth = 0f;
		float printHeight = 0f;
		float PicRatio = 0f;
		
		if(pWidth <= 0) pWidth = pHeight;
		if(pHeight <= 0) pHeight = pWidth;
		if(pWidth <= 0 & pHeight <= 0) ScaleToFit = true;

		// Image aspect as height over width; a 400 by 300 image gives 0.75.
		PicRatio = (float)newPic.Height / (float)newPic.Width;
		if(ScaleToFit)
		{
			printWidth = Paper.Width;
			printHeight = Paper.Height;
		}
		else
		{
			printWidth = pWidth;
			printHeight = pHeight;
		}

		if(MaintainRatio)
		{
			// A box taller in shape than the image keeps its width and shrinks its height; for an
			// 800 by 1000 box and ratio 0.75 the height becomes 600, centered vertically unless
			// TopMargin is given.
			if(((printHeight / printWidth) > PicRatio))
			{
				printHeight = PicRatio * printWidth;
				if(LeftMargin == -1.0f)
				{
					X = Paper.Left;
				}
				else
				{
					X = LeftMargin;
				}

				if(TopMargin == -1.0f)
				{
					Y = (Paper.Height - printHeight) / 2;
				}
				else
				{
					Y = TopMargin;
				}
			}
			else
			{
				// Otherwise the height is kept and the width shrinks to height / ratio, centered
				// horizontally unless LeftMargin is given.
				printWidth = printHeight / PicRatio;
				if(LeftMargin == -1.0f)
				{
					X = ((Paper.Width - printWidth)/2);
				}
				else
				{
					X = LeftMargin;
				}

				if(TopMargin == -1.0f)
				{
					Y = Paper.Top;
				}
				else
				{
					Y = TopMargin;
				}
			}
		}
		else
		{
			if(LeftMargin == -1.0f)
			{
				X = Paper.Left;
			}
			else
			{
				X = LeftMargin;
			}

			if(TopMargin == -1.0f)
			{
				Y = (Paper.Height - printHeight)/2;
			}
			else
			{
				Y = TopMargin;
			}
		}
		_Paper.Graphics.DrawImage(newPic,X,Y,printWidth,printHeight);
	}
	#region "Private Functions" 
	/// <summary>
	/// Builds one closed path of four straight sides and four 90-degree arcs, each arc in a square
	/// of side 2 * radius at its corner, going clockwise from the top edge. A radius under 1
	/// becomes 1.
	/// </summary>
	private void DrawRoundedRectangle(Pen DrawPen,float X,float Y,float iWidth,float iHeight,float iRadius)
	{
		GraphicsPath GraphPath = new GraphicsPath();

		// check if max values of corners are valid. If not, easly drawn square box
		float newWidth = iRadius * 2;
		if(iRadius < 1)
		{
			iRadius = 1;
			newWidth = 2;
		}
		// Every pen passed in, except the inset background pen, is reset to DrawWidth, so a width
		// set by the caller does not carry through.
		if(DrawPen.Alignment != PenAlignment.Inset) DrawPen.Width = _DrawWidth;

		// top line
		GraphPath.AddLine(X + iRadius,Y,X + iWidth - iRadius,Y);
		// top right corner
		GraphPath.AddArc(X + iWidth - newWidth,Y,newWidth,newWidth, 270f,90f);
		// right line
		GraphPath.AddLine(X + iWidth,Y + iRadius,X + iWidth,Y + iHeight - iRadius);
		// bottom right corner
		GraphPath.AddArc(X + iWidth - newWidth,Y + iHeight - newWidth,newWidth,newWidth,0,90f);
		// bottom line
		GraphPath.AddLine(X + iWidth - iRadius,Y + iHeight,X + iRadius,Y + iHeight);
		// bottom left corner
		GraphPath.AddArc(X,Y + iHeight - newWidth,newWidth,newWidth, 90f,90f);
		// left line
		GraphPath.AddLine(X,Y + iHeight - iRadius,X,Y + iRadius);
		// top left corner
		GraphPath.AddArc(X,Y,newWidth,newWidth, 180f,90f);

		GraphPath.CloseFigure();
		// Draw the element on the output device
		_Paper.Graphics.DrawPath(DrawPen,GraphPath);
		//Clean up.
		GraphPath.Dispose();
	}
	#endregion
	#region " Public Functions "
	/// <summary>
	/// Removes at most one leading and one trailing double quote, each on its own; a quoted abc
	/// gives abc, and a single quote character gives an empty string.
	/// </summary>
	public string GetStripQuotes(string TextString)
	{
		//** remove surounding double quotes from a string
		string newString = "\"";
		if (TextString.StartsWith(newString))
		{
			TextString= TextString.Substring(1);
		}
		if (TextString.EndsWith(newString))
		{
			TextString= TextString.Substring(0,TextString.Length - 1);
		}
		return TextString;
	}
	/// <summary>
	/// Replaces line breaks by type, in this order: CR LF pairs become spaces; otherwise lone CRs
	/// become spaces and LFs are removed; otherwise LFs are removed. Only a break after index 0 is
	/// found, so a string whose only break is at its start is returned unchanged. For example a, CR
	/// LF, b gives "a b".
	/// </summary>
	public string GetRemoveCRLF(string strTemp)
	{
		//*** replaces carrage returns with spaces, on some prints they are not replaced because printer driver cuts them off and printer error occurs
		// .net will accept vbcrlf, vbcr or vblf as valid byte code returns
		// this routine accepts them all and converts them to spaces
		string strcr = new String('\r',1);
		string strlf = new String('\n',1);
		if (strTemp.IndexOf(Environment.NewLine) > 0 )
		{
			strTemp = strTemp.Replace(Environment.NewLine," ");
		}
		else if (strTemp.IndexOf(strcr) > 0)
		{
			// standard returns only CR characters
			strTemp = strTemp.Replace(strcr," ");
			if (strTemp.IndexOf(strlf) > 0 )
			{
				strTemp = strTemp.Replace(strlf,"");
			}
		}
		else if (strTemp.IndexOf(strlf) > 0 )
		{
			strTemp = strTemp.Replace(strlf,"");
		}
		return strTemp;
	}
	/// <summary>
	/// Lower-cases the whole string, capitalizes its first character, then capitalizes the
	/// character after each marker. The input needs at least one character, or Substring throws.
	/// Searches run on the lower-cased copy and edits go into the StringBuilder, so an earlier pass
	/// never changes what a later one finds.
	/// </summary>
	public string GetFormalCase(string TextString)
	{
		// proper capitalizes the first letter in a string
		int i = 0;
		TextString = TextString.Substring(0,1).ToUpper() + TextString.Substring(1).ToLower();
		StringBuilder sb = new StringBuilder(TextString);
		// now capitalize a string after spaces
		i = TextString.IndexOf(" ");
		// A marker at index 0 is skipped; each loop ends when IndexOf returns -1 or the marker is
		// the last character.
		if(i > 0)
		{
			do
			{
				i += 1;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					// The search resumes at the capitalized character, so the next marker found is
					// a later one.
					i = TextString.IndexOf(" ",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i+1) > TextString.Length));
		}
		// capitalizes the first letter after a period
		i = TextString.IndexOf(".");
		if(i > 0)
		{
			do
			{
				i += 1;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					i = TextString.IndexOf(".",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i+1) > TextString.Length)) ;
		}
		// capitalizes the first letter after mc in a name
		i = TextString.IndexOf(" mc");
		if(i > 0)
		{
			do
			{
				// Moves past the space and the two letters, so a mc name gets its third letter
				// capitalized, as in McDonald; the space pass has already capitalized the m.
				i += 3;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					i += 1;
					i = TextString.IndexOf(" mc",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i + 1) > TextString.Length)) ;
		}
		// capitalizes the first letter after o' in a name.... typically its o'Malley
		i = TextString.IndexOf(" o'");
		if(i > 0)
		{
			do
			{
				// Index lands on the apostrophe, which is unchanged by ToUpper; the next step
				// capitalizes the letter after it, giving O'Malley.
				i += 2;
				if(i < TextString.Length)
				{	
					sb[i] = char.ToUpper(sb[i]);
					i += 1;
					sb[i] = char.ToUpper(sb[i]);
					i = TextString.IndexOf(" o'",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i +1) > TextString.Length));
		}
		// capitalizes the first leter after each dash
		i = TextString.IndexOf("-");
		if(i > 0)
		{
			do
			{
				i += 1;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					i = TextString.IndexOf("-",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i+1) > TextString.Length));
		}
		// capitalize the first letter after a (
		i = TextString.IndexOf("(");
		if(i > 0)
		{
			do
			{
				i += 1;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					i = TextString.IndexOf("(",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i + 1) > TextString.Length));
		}
		// capitize the first letter after a quote
		i = TextString.IndexOf("\"");
		if(i > 0)
		{
			do
			{
				i += 1;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					i = TextString.IndexOf("\"",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i+1) > TextString.Length));
		}
		// capitalize the first letter after a '
		i = TextString.IndexOf(" '");
		if(i > 0)
		{
			do
			{
				// Capitalizes the letter after a quote mark that follows a space.
				i += 2;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					i = TextString.IndexOf(" '",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i + 2) > TextString.Length));
		}
		// capitalize after a slash /
		i = TextString.IndexOf("/");
		if(i > 0)
		{
			do
			{
				i += 1;
				if(i < TextString.Length)
				{
					sb[i] = char.ToUpper(sb[i]);
					i = TextString.IndexOf("/",i);
				}
				else
				{
					break;
				}
			} while (!(i < 1 | (i + 1) > TextString.Length));
		}
		return sb.ToString();
	}
	#endregion
	#endregion
}
