/*
 * Signals a failure while loading a customer's routes; the message carries the customer ID and the
 * cause becomes InnerException.
 */
using System;

namespace SelroTro.Sprzedaz
{
    public class BladPodczasLadowaniaTrasKontrahentaException : Exception
    {
        public BladPodczasLadowaniaTrasKontrahentaException(int kontrahentId, Exception exception)
            : base(string.Format("Wystąpił błąd podczas ładowania tras dla kontrahenta o ID: {0}", kontrahentId),
                   exception)
        {
        }
    }
}
