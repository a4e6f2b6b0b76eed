// Stand-in for the Pdf2Image library, which no package registry serves. It has only the members
// ImageZoom calls, and hands the work to Ghostscript (the "gs" command on the PATH).
using System;
using System.Diagnostics;
using System.Globalization;

namespace Pdf2Image
{
    public enum Pdf2ImageFormat { PNG }

    public class Pdf2ImageConverter
    {
        private readonly string pdfPath;

        public Pdf2ImageConverter(string pdfPath)
        {
            this.pdfPath = System.IO.Path.GetFullPath(pdfPath);
        }

        public int GetPageCount()
        {
            return int.Parse(Query("pdfpagecount ="), CultureInfo.InvariantCulture);
        }

        // Page size in PDF points (1/72 inch), from the page's MediaBox.
        public void GetPageSize(int page, out int width, out int height)
        {
            string[] box = Query(page + " pdfgetpage /MediaBox pget pop ==")
                .Trim('[', ']').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double[] v = Array.ConvertAll(box, s => double.Parse(s, CultureInfo.InvariantCulture));
            width = (int)Math.Round(v[2] - v[0]);
            height = (int)Math.Round(v[3] - v[1]);
        }

        // Renders pages pageStart..pageEnd to outputPath at the given resolution in dots per inch.
        public void GetImage(string outputPath, int pageStart, int pageEnd, int resolution, Pdf2ImageFormat format)
        {
            RunGs("-dNOPAUSE -dBATCH -sDEVICE=png16m -r" + resolution + " -dFirstPage=" + pageStart +
                  " -dLastPage=" + pageEnd + " \"-sOutputFile=" + outputPath + "\" \"" + pdfPath + "\"");
        }

        // Runs a PostScript query on the opened document and returns what it prints.
        private string Query(string postScript)
        {
            return RunGs("-dNODISPLAY \"--permit-file-read=" + pdfPath + "\" \"-sPDFname=" + pdfPath +
                         "\" -c \"PDFname (r) file runpdfbegin " + postScript + " quit\"").Trim();
        }

        private static string RunGs(string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo("gs", "-q " + arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process gs = Process.Start(psi))
            {
                string output = gs.StandardOutput.ReadToEnd();
                gs.WaitForExit();
                if (gs.ExitCode != 0) throw new InvalidOperationException("gs failed with exit code " + gs.ExitCode);
                return output;
            }
        }
    }
}
