namespace SafeBodyguard.BLL
{
    /// <summary>
    /// Card-number conversions. A card number is 32 bits (up to ten decimal digits), as readers
    /// report it and as the service sends it; FamilyMembers.CardID keeps it as a signed Int32.
    /// A gate (WG34) holds the card's four bytes in reverse order.
    /// </summary>
    public static class CardPassWord
    {
        /// <summary>
        /// Card number to stored CardID: the same 32 bits read as an Int32.
        /// </summary>
        public static int GetObtanixEncryptionCard(long card)
        {
            return unchecked((int)(uint)card);
        }

        /// <summary>
        /// Stored CardID back to the card number.
        /// </summary>
        public static long GetObtanixDecryptCard(long cardID)
        {
            return unchecked((uint)cardID);
        }

        /// <summary>
        /// Card number read by a reader or a gate to stored CardID, the same value a downloaded
        /// card is stored under.
        /// </summary>
        public static int GetLbbEncryptionCard(long card)
        {
            return GetObtanixEncryptionCard(card);
        }

        public static long GetLbbDecryptCard(long cardID)
        {
            return GetObtanixDecryptCard(cardID);
        }

        /// <summary>
        /// Card number to the number a gate holds: the four bytes in reverse order.
        /// </summary>
        public static long GetWG34CardID(long card)
        {
            uint c = unchecked((uint)card);
            return (c >> 24) | ((c >> 8) & 0xFF00) | ((c << 8) & 0xFF0000) | (c << 24);
        }

        /// <summary>
        /// Number a gate reports back to the card number, as decimal text.
        /// </summary>
        public static string GetStringByWG34(long wg)
        {
            return GetWG34CardID(wg).ToString();
        }
    }
}
