
/*
 * Outcome of a logistic minimum operation: failure or success.
 */
namespace SelroTro.MotoDB.LogisticMinimum.Models
{
    public enum MinLogicResponse
    {
        Failure,
        Success
    }
}
