namespace HIPAAClaimPaymentMaster.Adjudication
{
    /// <summary>
    /// Attribute numbers of the claim records that SqlExport835 writes to the database. The 835
    /// members index the claim-payment record that Handler835 builds (one record per CLP); the
    /// members used by the adjudication tables index the 837 claim record that the adjudication
    /// forms edit. Several names share one attribute and are read at different values.
    /// </summary>
    internal enum eFields
    {
        // 835: ISA, GS and ST, one value per element
        EIsaAuthorizationType = 1,
        EIsaAuthorizationId = 1,
        EIsaSecurityType = 1,
        EIsaSecurityId = 1,
        EIsaInterchangeSenderId = 1,
        EIsaInterchangeIdQualifier = 1,
        EIsaInterchangeReceiverId = 1,
        EIsaInterchangeDate = 1,
        EIsaInterchangeTime = 1,
        EIsaInterchangeControlNr = 1,
        EIsaAckRequested = 1,
        ELinearizedGsDate = 2,
        EGsSender = 2,
        EGsReceiver = 2,
        EGsControlNumber = 2,
        EStControlNo = 3,

        // 835: BPR, TRN, CUR, header REF and DTM*405
        EBptTransactionType = 4,
        EBptPaymentAmt = 4,
        EBptCreditDebit = 4,
        EBptPaymentMethod = 4,
        EBptPaymentFormat = 4,
        EBptBankIdentifierCode = 4,
        EBptSendingCompanyIdentifier = 4,
        EBptOriginatingCompanyIdentifier = 4,
        EBptOriginatingCompanySupplemental = 4,
        EBptSenderIdQualifierCode = 4,
        EBptReceiverIdQualifierCodeAcctNumber = 4,
        EBptReceivingCompanyIdentifierAcctNumber = 4,
        EBptPaymentDate = 4,
        EBptPaymentNo = 5,
        ETrnPayerId = 5,
        ETrnCheckSupplemental = 5,
        ECurrencyCode = 6,
        ECurrencyId = 7,
        EGsVersion = 8,

        // 835: payer (N1*PR, N3, N4, REF, PER) and payee (N1*PE, N3, N4, REF, RDM)
        EN1PayerName = 10,
        EN2Address1 = 11,
        EN3City = 12,
        EN4State = 13,
        EN4Zip = 14,
        EReferenceCode = 15,
        EReferenceIdentifier = 16,
        EPerPayerContactInfo = 17,
        EN1PayeeName = 20,
        EN2Address2 = 21,
        EN3PayeeCity = 22,
        EN4PayeeState = 23,
        EN4PayeeZip = 24,
        ETtlrRoutingInfoNameCode = 25,
        ETtlrRoutingInfoName = 26,
        ERmrRemittanceAdviceDeliveryMethodCode = 27,

        // 835: TS3 (TS2 follows it), CLP and the claim's CAS
        ERefCareRoutingInformation = 31,
        EClaimSummaryId = 31,
        EClaimID = 33,
        EClaimAdjustmentControlNr = 35,
        EClaimAdjustmentReasonCode = 36,
        EClaimAdjustmentAmount = 37,
        EClaimAdjustmentQuantity = 38,

        // 835: claim NM1 QC (the rendering NM1*82 follows at +3), IL, 74, TT, PR and GB
        EN1LoopIdentifierCode = 40,
        EN1IndividualOrOrgName = 41,
        EN1CorrectedInsuredName = 42,
        EN1CrossoverCarrierName = 44,
        EN1CorrectedCarrierName = 45,
        EN1OtherSubscrName = 46,

        // 835: claim REF (provider qualifiers and IDs at -3 and -2, other qualifiers at -1), DTM,
        // MIA, MOA, position in the TS3 group, AMT, QTY and PER
        EReferenceId = 51,
        EClaimDateFromQualifier = 52,
        EClaimDateFrom = 53,
        EMiaClaimReimbursementRate = 55,
        EMoaClaimReimbReasoningOrExpCode = 56,
        EClaimSummaryHierarchicalParentId = 57,
        EClaimLevelAmountQualifierCode = 61,
        EClaimLevelAmount = 62,
        EClaimQuantityQualifier = 63,
        EClaimQuantity = 64,
        EClaimRecieptContactFunction = 65,
        EClaimRecieptIdQualifier = 66,
        EClaimRecieptId = 67,

        // 835: service lines (SVC, DTM, CAS, REF, AMT, QTY, LQ)
        EServiceLineIdentification = 70,
        EServiceLineDateReferenceCode = 71,
        EServiceLineDateReferenceId = 72,
        ELineAdjGroupCode = 73,
        ELineAdjReasonCode = 74,
        ELineAdjAmount = 75,
        ELineAdjQuantity = 76,
        EServiceLineReferenceCode = 77,
        EServiceLineProviderIdentification = 78,
        EServiceLineSupplAmtQual = 81,
        EServiceLineSupplAmt = 82,
        EServiceLineSupplQuantityQualifier = 83,
        EServiceLineSupplQuantity = 84,
        ElineREmarkCodes = 85,

        // 835: PLB, one value per segment
        ESvcSupplAdjReasonCode = 90,
        EFacilityTypeCode = 90,
        EFiscalPeriodDate = 91,
        EClaimReasonCode = 92,
        EClaimNetValue = 93,

        // 837 claim: adjudication status, billing provider and claim level adjustments
        EClaimProcessDate = 5,
        EPaymentCheckNo = 8,
        EInsPayerResponsibility = 9,
        ERenderingLastOrName = 18,
        ERenderingFirst = 19,
        ERenderingMiddle = 20,
        ERenderingNPI = 23,
        EInsClaimId = 110,
        EInsAdjReasonCode = 205,
        EInsPartOfCombinedReasonCode = 206,
        EInsTotalClaimAdj = 207,
        EInsAdjQuantity = 208,
        EOrigCliamSupplemental = 217,
        EOrigCliamSupplementalCount = 218,

        // 837 claim: service lines and their adjudication
        ELineItemNumber = 290,
        ELineInternalControlNo = 290,
        ELineServiceNrRevenueCode = 297,
        ELineServiceProcedureCode = 298,
        ELineChargeAmount = 299,
        ELineOriginalServiceUnitCount = 300,
        ELineRemittenceId = 309,
        ELineSubmittedServiceProcedureCode = 322,
        ELineItemControlNo = 325,
        ELineClpRemarkCodes = 330,
        ELineOriginalSupplementalValue = 331,
        ELineOriginalSupplementalCount = 332,
        ELineClpAdjReasonCode = 360,
        ELineClpPartOfCombinedReasonCode = 361,
        ELineClpTotalAdjAmt = 362,
        ELineClpAdjQuantity = 363,
        ELineServiceBundledLineNr = 366
    }
}
