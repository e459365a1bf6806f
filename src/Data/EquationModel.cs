/*
 * Plain data holders: an equation, named by file and constituent, owns a list of coefficients,
 * each pairing a beta with a data point and wavelength.
 */
using System.Collections.Generic;

namespace PowerScan.Data
{
    public class EquationModel
    {
        public string fileName { get; set; }
        public string constituentName { get; set; }
        public List<Coefficient> coefficients { get; set; }
    }

    public class Coefficient
    {
        public double Beta { get; set; }
        public string DataPoint { get; set; }
        public double Wavelength { get; set; }

    }

}
