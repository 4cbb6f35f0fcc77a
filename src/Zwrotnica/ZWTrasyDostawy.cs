using System.Data;

namespace SelroTro.Zwrotnica
{
    public class ZWTrasyDostawy
    {
        // Trasy kontrahenta z dostawami (trasa_id, trasa, dostawa_id); jedna dostawa moze byc na kilku trasach
        public DataTable ZwrocTrasyKontrahenta(int kontrId)
        {
            return Baza.Tabela(
                "SELECT kd.trasa_id, t.nazwa AS trasa, kd.dostawa_id FROM kontrahent_dostawa kd JOIN trasa t ON t.trasa_id = kd.trasa_id " +
                "WHERE kd.kontr_id = @p0 ORDER BY kd.trasa_id, kd.dostawa_id", kontrId);
        }
    }
}
