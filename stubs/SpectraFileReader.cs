// Stand-in reader for the spectra files of other instruments (.polidata, .MR3, .SG1), whose
// formats are not described anywhere: each is read as two-column text, "wavelength;value" a line.
using System.Globalization;
using System.IO;

namespace SpectraFiles
{
    public static class SpectraFileReader
    {
        /// <summary>Reads the (wavelength, value) pairs of a file; a malformed line throws FormatException.</summary>
        public static List<KeyValuePair<double, double>> Read(string path)
        {
            var points = new List<KeyValuePair<double, double>>();
            int lineNo = 0;
            foreach (string line in File.ReadLines(path))
            {
                lineNo++;
                if (line.Trim().Length == 0) continue;
                string[] cols = line.Split(';');
                if (cols.Length != 2
                    || !double.TryParse(cols[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double wavelength)
                    || !double.TryParse(cols[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    throw new FormatException($"Linha {lineNo} inválida em {Path.GetFileName(path)}: {line}");
                points.Add(new KeyValuePair<double, double>(wavelength, value));
            }
            return points;
        }
    }
}
