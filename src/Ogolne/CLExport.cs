using System;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    public class CLExport
    {
        // Okno zapisu pliku CSV; zwraca wybrana sciezke albo "" po anulowaniu. dodajDate: nazwa + data i godzina
        public string Export_SciezkaCSV(string nazwa, bool dodajDate)
        {
            using (SaveFileDialog sf = new SaveFileDialog())
            {
                sf.DefaultExt = "csv";
                sf.Filter = @"Pliki csv (*.csv)|*.csv|Wszystkie (*.*)|*.*";
                sf.FileName = nazwa + (dodajDate ? DateTime.Now.ToString("yyyyMMdd_HHmmss") : "") + ".csv";
                return sf.ShowDialog() == DialogResult.OK ? sf.FileName : "";
            }
        }
    }
}
