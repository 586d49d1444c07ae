/*
 * Passes credit-card record work from callers to CreditCardService and keeps no state between
 * calls. Each method opens a new service in a using block, so it is disposed when the method ends,
 * even if the call throws. Read methods create an empty KaoQinData or T_CreditCardRecordsData and
 * give its table to the service. They then return that container, so callers see only what the
 * service wrote into the table. Write methods pass the caller's table or arguments straight
 * through.
 */
namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;
    using System;

    public class CreditCardManager
    {
        /// <summary>
        /// The container is created here, so the caller gets a KaoQinData and never null, even if
        /// the service adds no rows to kaoqin.
        /// </summary>
        public KaoQinData GetAllSynCreditCard()
        {
            KaoQinData data = new KaoQinData();
            using (CreditCardService service = new CreditCardService())
            {
                service.GetAllSynCreditCard(data.kaoqin);
            }
            return data;
        }

        /// <summary>
        /// Marks the rows of data, as GetAllSynCreditCard returned them, as uploaded.
        /// </summary>
        public void UpdateSynCreditCard(KaoQinData data)
        {
            using (CreditCardService service = new CreditCardService())
            {
                service.UpdateSynCreditCard(data.kaoqin);
            }
        }

        /// <summary>
        /// The service is created before crd.T_CreditCardRecords is read. A null crd therefore
        /// throws inside the using block, and the service is still disposed.
        /// </summary>
        public void SaveCardRecords(T_CreditCardRecordsData crd)
        {
            using (CreditCardService service = new CreditCardService())
            {
                service.SaveCardRecords(crd.T_CreditCardRecords);
            }
        }

        /// <summary>
        /// The uid and both time strings are forwarded as given, without parsing or range checks,
        /// so any format rules are left to the service.
        /// </summary>
        public T_CreditCardRecordsData GetCardRecordsByCount(string uid, string firsttime, string lasttime)
        {
            T_CreditCardRecordsData data = new T_CreditCardRecordsData();
            using (CreditCardService service = new CreditCardService())
            {
                service.GetCardRecordsByCount(data.T_CreditCardRecords, uid, firsttime, lasttime);
            }
            return data;
        }

        public T_CreditCardRecordsData GetCardRecordsNoPhoto(string cardtype)
        {
            T_CreditCardRecordsData data = new T_CreditCardRecordsData();
            using (CreditCardService service = new CreditCardService())
            {
                service.GetCardRecordsNoPhoto(data.T_CreditCardRecords, cardtype);
            }
            return data;
        }

        public void UpdateCardRecordsNoPhoto(string PhotoID)
        {
            using (CreditCardService service = new CreditCardService())
            {
                service.UpdateCardRecordsNoPhoto(PhotoID);
            }
        }

        public T_CreditCardRecordsData GetByTime(string time, string uid)
        {
            T_CreditCardRecordsData data = new T_CreditCardRecordsData();
            using (CreditCardService service = new CreditCardService())
            {
                service.GetByTime(data.T_CreditCardRecords, time, uid);
            }
            return data;
        }

        public T_CreditCardRecordsData GetCardRecordsByPhotoID(string photoid)
        {
            T_CreditCardRecordsData data = new T_CreditCardRecordsData();
            using (CreditCardService service = new CreditCardService())
            {
                service.GetCardRecordsByPhotoID(data.T_CreditCardRecords, photoid);
            }
            return data;
        }

        /// <summary>
        /// The DateTime is forwarded unchanged.
        /// </summary>
        public void BakCardRecordsByTime(DateTime time)
        {
            using (CreditCardService service = new CreditCardService())
            {
                service.BakCardRecordsByTime(time);
            }
        }

        /// <summary>
        /// This method opens its own service and is not linked to BakCardRecordsByTime. Nothing in
        /// this class orders the two calls or runs them as one unit.
        /// </summary>
        public void ClearCardRecordsByTime(DateTime time)
        {
            using (CreditCardService service = new CreditCardService())
            {
                service.ClearCardRecordsByTime(time);
            }
        }

        /// <summary>
        /// This returns the filled container rather than a number. Any count must be read from the
        /// T_CreditCardRecords table.
        /// </summary>
        public T_CreditCardRecordsData GetMonthCountByUid(string uid, string time)
        {
            T_CreditCardRecordsData data = new T_CreditCardRecordsData();
            using (CreditCardService service = new CreditCardService())
            {
                service.GetMonthCountByUid(data.T_CreditCardRecords, uid, time);
            }
            return data;
        }

        public void UpdateSpeakCreditCard(string uid, string time)
        {
            using (CreditCardService service = new CreditCardService())
            {
                service.UpdateSpeakCreditCard(uid, time);
            }
        }

        /// <summary>
        /// This has the same shape as GetAllSynCreditCard but calls GetAllSpeakCreditCard on the
        /// service.
        /// </summary>
        public KaoQinData GetAllSpeakCreditCard()
        {
            KaoQinData data = new KaoQinData();
            using (CreditCardService service = new CreditCardService())
            {
                service.GetAllSpeakCreditCard(data.kaoqin);
            }
            return data;
        }
    }
}
