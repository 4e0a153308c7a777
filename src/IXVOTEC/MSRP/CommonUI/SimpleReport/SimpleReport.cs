/*
 * Builds a simple report from a ListView plus optional title lines and an image, and either shows
 * it in a print preview or writes it to files. GetReportLines flattens everything into rows of
 * cells. The preview draws these rows page by page, and the export writes them as CSV through
 * ToCsv. The preview carries its current row and whether the image has been placed across
 * PrintPage calls, so a long report can span several pages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.CommonUI.SimpleReport
{
    /// <summary>
    /// 简单报表：列表的标题、列和行，以及可选的图片，打印预览或导出到文件
    /// </summary>
    public class SimpleReport
    {
        #region 报表内容
        /// <summary>
        /// 报表的各行：标题、副标题、列名、列表各行、脚注（副标题、脚注和列表为空时略去）
        /// </summary>
        private static List<string[]> GetReportLines(ListView lvReport, string strTitle, string strSubTitle, string strFooter)
        {
            List<string[]> lines = new List<string[]>();
            lines.Add(new[] { strTitle });
            // Only null leaves out the subtitle or footer; an empty string still takes up a row.
            if (strSubTitle != null) lines.Add(new[] { strSubTitle });
            if (lvReport != null)
            {
                lines.Add(lvReport.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
                foreach (ListViewItem pItem in lvReport.Items)
                    lines.Add(pItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
            }
            if (strFooter != null) lines.Add(new[] { strFooter });
            return lines;
        }

        private static string ToCsv(string[] cells)
        {
            // Cells that contain a comma, quote or line break are quoted, with inner quotes
            // doubled, so a"b becomes "a""b"; other cells are written unchanged.
            return string.Join(",", cells.Select(c => c.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? c : "\"" + c.Replace("\"", "\"\"") + "\""));
        }
        #endregion

        #region 打印预览
        public static void PreviewReport(ListView lvReport, string strTitle)
        {
            PreviewReport(lvReport, strTitle, null, null, null);
        }

        public static void PreviewReport(ListView lvReport, string strTitle, string strSubTitle, string strFooter, Image imgReport)
        {
            List<string[]> lines = GetReportLines(lvReport, strTitle, strSubTitle, strFooter);
            int[] nColumnWidths = lvReport == null ? new int[0] : lvReport.Columns.Cast<ColumnHeader>().Select(c => c.Width).ToArray();
            int nLine = 0;
            bool bImageDone = false;
            using (Font pFont = new Font("Arial", 10))
            using (PrintDocument pDoc = new PrintDocument())
            using (PrintPreviewDialog dlgPreview = new PrintPreviewDialog())
            {
                pDoc.DocumentName = strTitle;
                // BeginPrint fires for every run over the document, so printing from the preview
                // starts again at the first row. With no image, the image counts as already placed
                // and is never touched.
                pDoc.BeginPrint += (s, e) => { nLine = 0; bImageDone = imgReport == null; };
                pDoc.PrintPage += (s, e) =>
                {
                    Rectangle pBounds = e.MarginBounds;
                    // Drawing starts at the top margin; a row is drawn only while its font height
                    // still fits above the bottom margin, and rows are spaced 1.5 font heights
                    // apart.
                    float y = pBounds.Top;
                    // 逐行绘制，各列按列表的列宽排开
                    for (; nLine < lines.Count && y + pFont.Height <= pBounds.Bottom; nLine++, y += pFont.Height * 1.5f)
                    {
                        float x = pBounds.Left;
                        for (int i = 0; i < lines[nLine].Length; i++)
                        {
                            e.Graphics.DrawString(lines[nLine][i], pFont, Brushes.Black, x, y);
                            // Only rows with more than one cell step across by the list's column
                            // widths; single-cell rows such as the title are drawn at the left
                            // margin.
                            x += i < nColumnWidths.Length && lines[nLine].Length > 1 ? nColumnWidths[i] : 0;
                        }
                    }
                    // 图片按比例缩放到页宽，放在各行之后，本页放不下时放在下一页
                    if (nLine == lines.Count && !bImageDone)
                    {
                        // The image is shrunk to fit the page width but never enlarged; for
                        // example, a 1300-pixel-wide image in a 650-wide margin box gets a scale
                        // of 0.5.
                        float dScale = Math.Min(1f, (float)pBounds.Width / imgReport.Width);
                        // An image that does not fit below the rows waits for the next page. At
                        // the top of a page it is drawn anyway, because an image taller than a
                        // page would otherwise never fit and the pages would never end.
                        if (y + imgReport.Height * dScale <= pBounds.Bottom || y == pBounds.Top)
                        {
                            e.Graphics.DrawImage(imgReport, pBounds.Left, y, imgReport.Width * dScale, imgReport.Height * dScale);
                            bImageDone = true;
                        }
                    }
                    // More pages follow while rows remain or the image is still unplaced.
                    e.HasMorePages = nLine < lines.Count || !bImageDone;
                };
                dlgPreview.Document = pDoc;
                dlgPreview.Text = strTitle;
                dlgPreview.ShowDialog();
            }
        }
        #endregion

        #region 导出
        public static void ExportReport(ListView lvReport, string strTitle)
        {
            ExportReport(lvReport, strTitle, null, null, null);
        }

        /// <summary>
        /// 导出到用户选择的 CSV 文件；有图片时另存为同名 PNG 文件。没有列表时只导出图片，存到用户选择的 PNG 文件
        /// </summary>
        public static void ExportReport(ListView lvReport, string strTitle, string strSubTitle, string strFooter, Image imgReport)
        {
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                // Without a list, only the image is exported, so the dialog offers PNG. With a
                // list, the CSV goes to the chosen file and the image goes to the same path with a
                // .png extension. Cancelling the dialog writes nothing.
                dlgSave.Filter = lvReport == null ? "PNG文件(*.png)|*.png" : "CSV文件(*.csv)|*.csv";
                dlgSave.FileName = strTitle + (lvReport == null ? ".png" : ".csv");
                if (dlgSave.ShowDialog() != DialogResult.OK) return;

                if (lvReport != null) File.WriteAllLines(dlgSave.FileName, GetReportLines(lvReport, strTitle, strSubTitle, strFooter).Select(ToCsv), Encoding.UTF8);
                if (imgReport != null) imgReport.Save(Path.ChangeExtension(dlgSave.FileName, ".png"), System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        #endregion
    }
}
