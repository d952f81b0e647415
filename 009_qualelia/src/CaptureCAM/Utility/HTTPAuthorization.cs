/*
 * Builds values for HTTP authorization headers from plain strings. Basic credentials are Base64
 * text, Digest responses are nested MD5 hashes written as lowercase hex, and a separate SHA-1
 * digest covers a nonce, a creation time and a secret. Every string is encoded as UTF-8, and no
 * method keeps any state between calls.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace qualelia.CaptureCAM.Utility
{
    public static class HTTPAuthorization
    {
        /// <summary>
        /// Hashes the raw bytes in the fixed order nonce, created, secret, and returns the SHA-1 as
        /// Base64. For example, a 16-byte nonce, a 20-character created value and an 8-byte secret
        /// make a 44-byte buffer, and the 20-byte hash becomes 28 Base64 characters. Changing the
        /// order changes the result.
        /// </summary>
        public static string ComputePasswordDigest(Byte[] secretInBytes, Byte[] nonceInBytes, string created)
        {
            Byte[] created1 = Encoding.UTF8.GetBytes(created);
            Byte[] buffer = new Byte[nonceInBytes.Length + created1.Length + secretInBytes.Length];
            int offset = 0;
            Buffer.BlockCopy(nonceInBytes, 0, buffer, offset, nonceInBytes.Length);
            offset += nonceInBytes.Length;
            Buffer.BlockCopy(created1, 0, buffer, offset, created1.Length);
            offset += created1.Length;
            Buffer.BlockCopy(secretInBytes, 0, buffer, offset, secretInBytes.Length);
            offset += secretInBytes.Length;
            Byte[] resultBytes;
            resultBytes = buffer;
            
            return Convert.ToBase64String(SHA1.Create().ComputeHash(resultBytes));
        }

        /// <summary>
        /// Digest without qop: HA1 = MD5(username:realm:password) and HA2 = MD5(method:uri), each
        /// written as 32 lowercase hex characters, then MD5(HA1:nonce:HA2) in the same hex form.
        /// Method and uri must match the request exactly, byte for byte.
        /// </summary>
        public static string ComputeAuthDigestResponse(string username, string password, string realm,
                                                       string method, string uri, string nonce)
        {
            MD5 mdinst = MD5.Create();

            StringBuilder A1 = new StringBuilder();
            A1.Append(username);
            A1.Append(":");
            A1.Append(realm);
            A1.Append(":");
            A1.Append(password);
            byte[] barrA1 = Encoding.UTF8.GetBytes(A1.ToString());
            byte[] barrHA1 = mdinst.ComputeHash(barrA1);

            StringBuilder A2 = new StringBuilder();
            A2.Append(method);
            A2.Append(":");
            A2.Append(uri);
            byte[] barrA2 = Encoding.UTF8.GetBytes(A2.ToString());
            byte[] barrHA2 = mdinst.ComputeHash(barrA2);;

            // "x2" gives two lowercase digits per byte with a leading zero, e.g. 0x0a gives "0a".
            // This text, not the raw bytes, is what the final hash uses, so a change of case or
            // padding changes the response.
            StringBuilder strHA1 = new StringBuilder();
            foreach (byte b in barrHA1)
            {
                strHA1.Append(b.ToString("x2"));
            }
            StringBuilder strHA2 = new StringBuilder();
            foreach (byte b in barrHA2)
            {
                strHA2.Append(b.ToString("x2"));
            }          
 
            StringBuilder response = new StringBuilder();
            response.Append(strHA1.ToString());
            response.Append(":");
            response.Append(nonce);
            response.Append(":");
            response.Append(strHA2.ToString());
            byte[] barrRes = Encoding.UTF8.GetBytes(response.ToString());
            byte[] barrHResp = mdinst.ComputeHash(barrRes);

            StringBuilder strHResp = new StringBuilder();
            foreach (byte b in barrHResp)
            {
                strHResp.Append(b.ToString("x2"));
            }

            return strHResp.ToString();
        }

        /// <summary>
        /// Digest with qop: the final hash input is HA1:nonce:nc:cnonce:qop:HA2. The nc, cnonce and
        /// qop values go in as given, so they must be the same text the caller sends in the header,
        /// e.g. nc as "00000001".
        /// </summary>
        public static string ComputeAuthDigestResponse(string username, string password, string realm,
                                                       string method, string uri, string nonce,
                                                       string nc, string cnonce, string qop)
        {

            MD5 mdinst = MD5.Create();

            StringBuilder A1 = new StringBuilder();
            A1.Append(username);
            A1.Append(":");
            A1.Append(realm);
            A1.Append(":");
            A1.Append(password);
            byte[] barrA1 = Encoding.UTF8.GetBytes(A1.ToString());
            byte[] barrHA1 = mdinst.ComputeHash(barrA1);

            StringBuilder A2 = new StringBuilder();
            A2.Append(method);
            A2.Append(":");
            A2.Append(uri);
            byte[] barrA2 = Encoding.UTF8.GetBytes(A2.ToString());
            byte[] barrHA2 = mdinst.ComputeHash(barrA2);

            StringBuilder strHA1 = new StringBuilder();
            foreach (byte b in barrHA1)
            {
                strHA1.Append(b.ToString("x2"));
            }
            StringBuilder strHA2 = new StringBuilder();
            foreach (byte b in barrHA2)
            {
                strHA2.Append(b.ToString("x2"));
            }          
 
            StringBuilder response = new StringBuilder();
            response.Append(strHA1.ToString());
            response.Append(":");
            response.Append(nonce);
            response.Append(":");
            // These three fields sit between the nonce and HA2; placing them elsewhere gives a
            // different hash.
            response.AppendFormat("{0}:{1}:{2}", nc, cnonce, qop);
            response.Append(":");
            response.Append(strHA2.ToString());
            byte[] barrRes = Encoding.UTF8.GetBytes(response.ToString());
            byte[] barrHResp = mdinst.ComputeHash(barrRes);

            StringBuilder strHResp = new StringBuilder();
            foreach (byte b in barrHResp)
            {
                strHResp.Append(b.ToString("x2"));
            }
            
            return strHResp.ToString();
        }



        /// <summary>
        /// Base64 of UTF-8 "username:password", e.g. "a" and "b" give "a:b" and then "YTpi". A
        /// colon inside the username makes the split point unclear to whoever decodes it.
        /// </summary>
        public static string ComputeAuthBasicResponse(string username, string password)
        {
            StringBuilder loginPassInput = new StringBuilder();
            loginPassInput.Append(username);
            loginPassInput.Append(":");
            loginPassInput.Append(password);

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(loginPassInput.ToString()));          
        }

    }
}
