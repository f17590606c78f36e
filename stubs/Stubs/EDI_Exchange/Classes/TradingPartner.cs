// Stand-in for the maker's EDI_Exchange.Classes.TradingPartner and SendFile: finding a trading partner and sending it a file through EDI Exchange, which is not installed.
using System.IO;
using DynamicArrayNamespace;
using EDI_Exchange.Classes.FileNames;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
    public static class TradingPartner
    {
        /// <summary>
        /// Finds the trading partner of this ID among EDI Exchange's partners. An empty ID asks for
        /// none and leaves tp as it is. False when the partner can't be found; showError logs why.
        /// </summary>
        public static bool GetTPUtilityFromID(string id, ref TradingPartnerUtility tp, bool showError)
        {
            if (string.IsNullOrEmpty(id))
                return true;
            TradingPartnerUtility found = null;
            if (EdiExchange.EdiExchangeIsUsed)
            {
                var exchange = new SqlToArrayExchange();
                if (exchange.OpenConnection(false))
                {
                    found = exchange.ReadTradingPartnerUtilitySQLObject(id);
                    exchange.CloseConnection();
                }
            }
            if (found == null)
            {
                if (showError)
                    LogUtil.Current.ErrorMessage("Trading partner '" + id + "' is not found" + (EdiExchange.EdiExchangeIsUsed ? "." : ": the trading partners are kept by EDI Exchange, which is not installed."));
                return false;
            }
            tp = found;
            return true;
        }

        /// <summary>
        /// Checks the path of a file to create: a bare file name is put into the outbox folder, a
        /// folder must exist. True when the path is rejected (the reason is logged).
        /// </summary>
        public static bool CheckPath(ref string file, string outboxDir, string fileType, string tpID, TradingPartnerUtility tp)
        {
            string folder = Path.GetDirectoryName(file);
            if (folder == "")
            {
                if (!DefaultOutbox.GetOutboxDir(outboxDir, fileType, tpID, tp, out string outbox))
                    return true;
                file = Path.Combine(outbox, file);
            }
            else if (!Directory.Exists(folder))
            {
                LogUtil.Current.ErrorMessage("The folder '" + folder + "' does not exist.");
                return true;
            }
            return false;
        }
    }

    public static class SendFile
    {
        /// <summary>
        /// Hands a file to EDI Exchange to send it to the trading partner. The module is not
        /// installed, so nothing is sent: the refusal is logged and the result is false.
        /// </summary>
        public static bool SendFileResponse(TradingPartnerUtility tp, string fileType, string fileName, ref string text, DynamicArray recordIDs)
        {
            LogUtil.Current.ErrorMessage("EDI Exchange is not installed: " + fileType + " file '" + fileName + "' is not sent to the trading partner.");
            return false;
        }
    }
}
