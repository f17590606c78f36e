/*
 * Lists four cell format kinds: header, header row, subheader, row.
 */
namespace HIPAAClaimPaymentMaster.Classes
{
    public enum CellFormat
    {
        Header,
        HeaderRow,
        Subheader,
        Row
    }
}
