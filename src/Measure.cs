/*
 * Draws a rubber-band distance measurement while the mouse is dragged over the map. OnMouseDown
 * stores the start point. OnMouseMove erases the previous line and label by drawing them again
 * with self-inverting raster operations, then draws the new ones. OnMouseUp erases the last pair
 * and refreshes the graphics. The label shows the straight-line length in map units at the
 * segment's midpoint, and GetSmashedLine cuts the part of the line under the label so the two do
 * not overlap.
 */
using ESRI.ArcGIS.Geometry ;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto ;
using System;

using IXVOTEC.MSRP.BaseCommandAndTool;
namespace IXVOTEC.MSRP.BaseMapOperator
{
	public class Measure : BaseTool
	{
		
        public override int CmdIndex
		{
			get
			{
				return 12;
			}
		}
		public override string Caption
		{
			get
			{
				return "测距";
			}
		}
		public override string ClassName
		{
			get
			{
				return "Measure";
			}
		}
		public override string Name
		{
			get
			{
				return "Measure";
			}
		}
        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }

        // One icon for the class: the framework keeps the cursor handle, which lives as long as the icon.
        private static readonly System.Drawing.Icon m_CursorIcon = ResMouseCursor.Measure32IcoM;
        public override int Cursor
        {
            get
            {
                return m_CursorIcon.Handle.ToInt32();
            }
        }
        public override System.Drawing.Bitmap GetBitmap
        {
            get
            {
                return Resbmp.标尺 ;
            }

        }

        public override bool IsFlowSeparator
        {
            get
            {
                return false;
            }
        }
		//		成员变量

        private Boolean m_bInUse = false;//是否开始绘制
		/// <summary>
		/// Created on the first move of a drag and cleared on mouse up; null means nothing has been
		/// drawn yet in this drag.
		/// </summary>
		private ILineSymbol m_pLineSymbol = null  ;
		/// <summary>
		/// The line last drawn, with the label area cut out; kept so the next move can erase
		/// exactly that shape.
		/// </summary>
		private IPolyline m_pLinePolyline = null;
		private ITextSymbol m_pTextSymbol = null ;
		private IPoint m_pStartPoint = null ;
		private IPoint m_pTextPoint = null ;

        public override void OnMouseDown(int button, int shift, int x, int y)
		{
			IActiveView pActiveView = (IActiveView)m_pMap;
			m_pStartPoint = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
			m_bInUse = true;
		}

        public override void OnMouseMove(int button, int shift, int x, int y)
		{
			if(m_bInUse == false)
				return ;

			//		设置参数成员函数：LineSymbol、TextSymbol
			Boolean bNewSymbols = false;//线符号是否尚未创建
			IActiveView pActiveView = (IActiveView)m_pMap;
			if(m_pLineSymbol == null)
				bNewSymbols = true;
			IPoint pPoint = pActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x,y);
		
			//		进行绘制
			//		设置反显色（与原色冲XOR操作）
			pActiveView.ScreenDisplay.StartDrawing  (pActiveView.ScreenDisplay.hDC, (short)esriScreenCache.esriNoScreenCache);
			// On the first move the symbols are built and nothing is erased; on later moves the
			// else branch redraws the previous label and line, which restores the pixels under
			// them.
			if(bNewSymbols)
			{
				//      创建线符号对象
				m_pLineSymbol = new SimpleLineSymbolClass   ();
				m_pLineSymbol.Width   = 1;
				IRgbColor pColor = new RgbColorClass   ();
				pColor.Red   = 255;
				pColor.Green   = 255;
				pColor.Blue   = 255;
				m_pLineSymbol.Color  = pColor;
				ISymbol pSymbol = (ISymbol)m_pLineSymbol;
				// XOR with white inverts the pixels under the line, and drawing the same line
				// again inverts them back.
				pSymbol.ROP2    = esriRasterOpCode.esriROPXOrPen;

				//      创建文字符号对象
				IRgbColor pColor2 = new RgbColorClass   (); 
				pColor2.Red  = 255;
				m_pTextSymbol = new TextSymbolClass   ();
				m_pTextSymbol.HorizontalAlignment    = esriTextHorizontalAlignment.esriTHACenter;
				m_pTextSymbol.VerticalAlignment    = esriTextVerticalAlignment.esriTVACenter;
				m_pTextSymbol.Size  = 20;
				m_pTextSymbol.Color   = pColor2;
				stdole.IFontDisp font = m_pTextSymbol.Font;
				font.Name    = "Arial";


				//      创建FormattedTextSymbol-背景色
				ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass   () ;
				IRgbColor pColor3 = new RgbColorClass();
				pColor3.Red =255 ;
				pFillSymbol.Color =pColor3;
				pFillSymbol.Outline                    = new SimpleLineSymbolClass   ();
				pFillSymbol.Outline.Width                    = 1;
				pFillSymbol.Outline.Color = new RgbColorClass   ();
				pFillSymbol.Outline.Color.RGB                = 255;

				//       设置背景式样、背景色
				IFormattedTextSymbol pFormattedTextSymbol;
				pFormattedTextSymbol = (IFormattedTextSymbol)m_pTextSymbol;
				pFormattedTextSymbol.FillSymbol    = pFillSymbol   ;
				pFormattedTextSymbol.Color   = pColor2;
				pFormattedTextSymbol.RightToLeft       = true;

				//       设置文本掩码
				pSymbol   = (ISymbol)m_pTextSymbol;
				// NOT-XOR also undoes itself when drawn twice, so the label is erased the same way
				// as the line.
				pSymbol.ROP2    = esriRasterOpCode.esriROPNotXOrPen;

				//      创建文本对象 
				m_pTextPoint = new PointClass  ();
			}
			else
			{
				pActiveView.ScreenDisplay.SetSymbol((ISymbol)m_pTextSymbol);
				pActiveView.ScreenDisplay.DrawText(m_pTextPoint , m_pTextSymbol.Text);
				pActiveView.ScreenDisplay.SetSymbol((ISymbol)m_pLineSymbol ) ;
				if(m_pLinePolyline!=null && m_pLinePolyline.Length>0)pActiveView.ScreenDisplay.DrawPolyline(m_pLinePolyline);
			}

			ILine pLine = new LineClass  ();
			if(m_pStartPoint==null)return;
			pLine.PutCoords(m_pStartPoint,pPoint );
			double dAngle = pLine.Angle * 180/3.14159 ;
			// A segment pointing left would give upside-down text; adding 180 keeps the line's
			// direction but turns the text upright, so 135 becomes 315.
			if(dAngle> 90 && dAngle <180)
				dAngle+=180;
			else if(dAngle <0 && dAngle<-90)
				dAngle-=180;
			else if(dAngle <-90 && dAngle>-180)
				dAngle-=180;
			else if(dAngle>180)
				dAngle-=180;
 			//text..
			double dX = pPoint.X  - m_pStartPoint.X;
			double dY = pPoint.Y  - m_pStartPoint.Y;
			// The label sits at the midpoint: start (0,0) and mouse (30,40) put it at (15,20).
			m_pTextPoint.X   = m_pStartPoint.X+ dX/2;
			m_pTextPoint.Y  =  m_pStartPoint.Y + dY/2;
			m_pTextSymbol.Angle = dAngle ;

            // Length in map units, rounded to three decimals and shown with two: dX 30 and dY 40
            // give "[50.00]", and 12.3456 becomes 12.346, shown as "12.35".
            double dLength = (double)decimal.Round(System.Convert.ToDecimal(System.Math.Sqrt(dX * dX + dY * dY)), 3);
            m_pTextSymbol.Text = "[" + dLength.ToString("0.00") + "]";
			pActiveView.ScreenDisplay.SetSymbol((ISymbol)m_pTextSymbol);
			pActiveView.ScreenDisplay.DrawText(m_pTextPoint , m_pTextSymbol.Text);

			//line
			IPolyline pPolyLine = new PolylineClass  ();
			ISegmentCollection pSegmentCollection;
			pSegmentCollection = (ISegmentCollection)pPolyLine;
			object  obj =  System.Reflection.Missing.Value;
			object  obj1 =  System.Reflection.Missing.Value;
			pSegmentCollection.AddSegment(pLine, ref obj, ref obj1);
			// The stored line is the one with the label area removed, so the next move erases
			// exactly what is drawn here.
			m_pLinePolyline = GetSmashedLine(pActiveView.ScreenDisplay ,(ISymbol)m_pTextSymbol , m_pTextPoint  , pPolyLine);

			if(m_pLinePolyline == null)
				return ;//交错消除失败

			pActiveView.ScreenDisplay.SetSymbol((ISymbol)m_pLineSymbol );
			if(m_pLinePolyline.Length>0)pActiveView.ScreenDisplay.DrawPolyline(m_pLinePolyline);
			//结束绘制
			pActiveView.ScreenDisplay.FinishDrawing   ();
			

		}
		

        public override void OnMouseUp(int button, int shift, int x, int y)
		{
			if(m_bInUse == false)
				return ;
			m_bInUse = false;

			// With no symbols, no move happened since the press and nothing is on screen to erase.
			if(m_pLineSymbol == null)
				return ;
			//恢复MapControl.Drawing

			IActiveView pActiveView = (IActiveView)m_pMap;
			pActiveView.ScreenDisplay.StartDrawing  (pActiveView.ScreenDisplay.hDC, (short)esriScreenCache.esriNoScreenCache);
			pActiveView.ScreenDisplay.SetSymbol((ISymbol)m_pTextSymbol);
			// Draws the last label and line once more to erase them, then refreshes graphics only
			// within the line's envelope.
			pActiveView.ScreenDisplay.DrawText(m_pTextPoint , m_pTextSymbol.Text);
			pActiveView.ScreenDisplay.SetSymbol((ISymbol)m_pLineSymbol) ;
			if(m_pLinePolyline.Length>0) pActiveView.ScreenDisplay.DrawPolyline(m_pLinePolyline);
			pActiveView.ScreenDisplay.FinishDrawing   ();
			pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics | esriViewDrawPhase.esriViewGraphicSelection , null , m_pLinePolyline.Envelope );

			// Clearing the symbols makes the next drag's first move rebuild them instead of
			// erasing shapes no longer on screen.
			m_pTextSymbol = null;
			m_pTextPoint = null;
			m_pLinePolyline = null;
			m_pLineSymbol = null;
		}
		
		/// <summary>
		/// Gets the label's outline polygon at the given point, intersects it with the line to find
		/// the covered part, and returns the line minus that part; a label covering the whole line
		/// leaves zero length, which callers skip drawing.
		/// </summary>
		private IPolyline GetSmashedLine(IScreenDisplay pDisplay , ISymbol pTextSymbol , IPoint pPoint	, IPolyline pPolyLine)
		{
			IPolygon pPolygon = new PolygonClass  ();
			pTextSymbol.QueryBoundary(pDisplay.hDC ,pDisplay.DisplayTransformation  , pPoint , pPolygon);
			ITopologicalOperator pTopo = (ITopologicalOperator)pPolygon;
			IPolyline pIntersectPolyline = (IPolyline)pTopo.Intersect(pPolyLine , esriGeometryDimension.esriGeometry1Dimension);
			pTopo= (ITopologicalOperator)pPolyLine;
            return (IPolyline)pTopo.Difference(pIntersectPolyline);
		}
	}
}
