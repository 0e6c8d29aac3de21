using System;
using System.Collections.Generic;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Encryption;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Helpers.TypeMapper;
using Xunit;

namespace DataExtractionTool.Tests
{
    public class HelperRulesTests
    {
        private class Customer
        {
            public string Name { get; set; }
            public int Number;
        }

        private class Order
        {
            public string Name { get; set; }
        }

        [Fact]
        public void EncryptionRoundTripsAndRejectsGarbage()
        {
            var cipher = EncryptionHelper.Encrypt("geheim wachtwoord");
            Assert.NotEqual("geheim wachtwoord", cipher);
            Assert.Equal("geheim wachtwoord", EncryptionHelper.Decrypt(cipher));
            Assert.Throws<EncryptionException>(() => EncryptionHelper.Decrypt("not base64 at all!"));
        }

        [Fact]
        public void ReplacedValuesComeFromTheObjectOfEachType()
        {
            var objects = new List<object> { new Customer { Name = "Jansen", Number = 7 }, new Order { Name = "O-12" } };

            var text = StringExtensions.GetReplacedValues(objects, "%%Customer.Name%% (%%Customer.Number%%) ordered %%Order.Name%%, %%Invoice.Name%%");

            Assert.Equal("Jansen (7) ordered O-12, %%Invoice.Name%%", text);
        }

        [Fact]
        public void SqlServerTypesMapToSQLiteTypesLongestNameFirst()
        {
            Assert.Equal(TypeSQLiteMapper.bigintValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("BigInt"));
            Assert.Equal(TypeSQLiteMapper.smallintValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("smallint"));
            Assert.Equal(TypeSQLiteMapper.integerValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("int"));
            Assert.Equal(TypeSQLiteMapper.varcharValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("uniqueidentifier"));
            Assert.Throws<NotImplementedException>(() => TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("image"));
            Assert.Equal(TypeSQLiteMapper.datetimeValue, TypeSQLiteMapper.getSQLiteType(typeof(DateTime?)));
            Assert.Equal(TypeSQLiteMapper.floatValue, TypeSQLiteMapper.getSQLiteType(typeof(double)));
            Assert.Equal(TypeSQLiteMapper.varcharValue, TypeSQLiteMapper.getSQLiteType(typeof(Guid)));
        }
    }
}
