/*
 * Pairs a string key id with a licence Guid; the empty constructor leaves them null and
 * Guid.Empty.
 */
using System;

namespace ActivationServer.Domain.Xml.Entities
{
    public class LicenceIdWithKeyId
    {
        public string KeyId { get; set; }
        public Guid LicId { get; set; }

        public LicenceIdWithKeyId()
        { }

        public LicenceIdWithKeyId(string keyId, Guid licId)
        {
            KeyId = keyId;
            LicId = licId;
        }
    }
}
