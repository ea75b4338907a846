/*
 * Converts strings to and from Base64, using UTF-8 bytes both ways so that decoding an encoded
 * string returns the original.
 */
using System;
using System.Text;


namespace Util
{
    class Encoding
    {
        #region Encoding and Decoding
        public static string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(toEncode);
            return Convert.ToBase64String(toEncodeAsBytes);
        }

        public static string DecodeFrom64(string encodedData)
        {
            // Input that isn't valid Base64 throws FormatException, which isn't caught here.
            byte[] encodedDataAsBytes = Convert.FromBase64String(encodedData);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }
        #endregion

    }
}
