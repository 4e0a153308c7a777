/*
 * Shows an X and Y coordinate pair in two read-only boxes and lets the user copy either value with
 * a mouse press. The constructor stores the starting values before the form loads, and the Load
 * handler writes them into the boxes. Setting CoordinateX or CoordinateY later stores the new
 * value and rewrites both boxes at once.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace IXVOTEC.MSRP.BaseMapOperator
{
    public partial class frmPickupXY : System.Windows.Forms.Form
    {
        #region 用到的成员变量定义
        private double m_CoordinateX = 0;   //输出坐标X值
        private double m_CoordinateY = 0;   //输出坐标Y值
        #endregion

        #region 构造函数及初始化
        //构造函数，传入初始化坐标值
        public frmPickupXY(double pX, double pY)
        {
            //Windows 窗体设计器支持所必需的
            InitializeComponent();
            m_CoordinateX = pX;
            m_CoordinateY = pY;
        }
        
        /// <summary>
        /// 更新窗体上文本框数值
        /// </summary>
        private void RefreshTextBox()
        {
            //刷新显示的坐标值
            try
            {
                // The "0.000" format rounds to three decimals, so 12.34567 shows as 12.346 while
                // the stored double keeps its full precision.
                txtX.Text = m_CoordinateX.ToString("0.000");
                txtY.Text = m_CoordinateY.ToString("0.000");
            }
            catch (System.Exception ex)
            {
            }
        }
        #endregion

        //两个属性，分别获取和设置坐标值
        #region 公共属性：获取和设置弹出窗口包含的坐标值
        public double CoordinateX
        {
            get
            {
                return m_CoordinateX;
            }
            set
            {
                m_CoordinateX = value;
                // Both boxes are rewritten on each set, so setting X and then Y formats twice.
                // Reading the property still returns the unrounded value.
                RefreshTextBox();
            }
        }

        public double CoordinateY
        {
            get
            {
                return m_CoordinateY;
            }
            set
            {
                m_CoordinateY = value;
                RefreshTextBox();
            }
        }
        #endregion

        #region 类内事件响应
        //加载过程中，设置坐标初值
        private void frmPickupXY_Load(object sender, System.EventArgs e)
        {
            try
            {
                txtX.Text = m_CoordinateX.ToString("0.000");
                txtY.Text = m_CoordinateY.ToString("0.000");
            }
            catch (System.Exception ex)
            {                                      
            }
        }

        //单击，复制X坐标值
        private void txtX_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Selecting everything first makes Copy put the whole shown value on the
                // clipboard, not just a partial selection. A press on the read-only box is what
                // triggers this.
                txtX.SelectAll();
                txtX.Copy();
            }
            catch (System.Exception ex)
            {
            }
        }

        //单击，复制Y坐标值
        private void txtY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                txtY.SelectAll();
                txtY.Copy();
            }
            catch (System.Exception ex)
            {
            }
        }
        #endregion        
    }
}
