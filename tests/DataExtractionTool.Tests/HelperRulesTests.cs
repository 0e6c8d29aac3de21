/*
 * Checks static helpers one call at a time: string encryption, lookup column visibility for a
 * model type, %%Type.Member%% placeholder replacement, SQL Server to SQLite type names, and
 * finding connection types by reflection. The tests share no fields and set up no database, so
 * each can run alone and in any order.
 */
using System;
using System.Collections.Generic;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Encryption;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Helpers.ReflectionHelpers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Helpers.TypeMapper;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace DataExtractionTool.Tests
{
    public class HelperRulesTests
    {
        private class Party
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// Inherits Name from Party and adds a public field rather than a property, so the
        /// replacement test covers both fields and lookup through a base type.
        /// </summary>
        private class Customer : Party
        {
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
            // Input that is not valid Base64 has to surface as exactly EncryptionException for
            // this assertion to pass.
            Assert.Throws<EncryptionException>(() => EncryptionHelper.Decrypt("not base64 at all!"));
        }

        [Fact]
        public void LookupColumnsAreFormattedAndHiddenOnlyWhereTheLookupHasThem()
        {
            var columns = new LookUpColumnInfoCollection { new LookUpColumnInfo("EndpointName"), new LookUpColumnInfo("Username") };

            // With Endpoint as the model type, EndpointName stays visible while Username is
            // hidden.
            GridColumnDisplay.ColumnsDisplay(columns, typeof(Endpoint));

            Assert.True(columns["EndpointName"].Visible);
            Assert.False(columns["Username"].Visible);
        }

        [Fact]
        public void ReplacedValuesComeFromTheObjectOfEachType()
        {
            var objects = new List<object> { new Customer { Name = "Jansen", Number = 7 }, new Order { Name = "O-12" } };

            // Customer.Number is read from the field (7). Invoice has no object in the list, so
            // its token is left as written. Party.Name is filled from the Customer, the only
            // object that derives from Party.
            var text = StringExtensions.GetReplacedValues(objects, "%%Customer.Name%% (%%Customer.Number%%) ordered %%Order.Name%%, %%Invoice.Name%%, %%Party.Name%%");

            Assert.Equal("Jansen (7) ordered O-12, %%Invoice.Name%%, Jansen", text);
        }

        [Fact]
        public void SqlServerTypesMapToSQLiteTypesLongestNameFirst()
        {
            // Case is ignored ("BigInt"), and smallint must not be caught by the shorter int.
            // uniqueidentifier falls back to varchar, and image has no mapping, so it throws.
            Assert.Equal(TypeSQLiteMapper.bigintValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("BigInt"));
            Assert.Equal(TypeSQLiteMapper.smallintValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("smallint"));
            Assert.Equal(TypeSQLiteMapper.integerValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("int"));
            Assert.Equal(TypeSQLiteMapper.varcharValue, TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("uniqueidentifier"));
            Assert.Throws<NotImplementedException>(() => TypeSQLiteMapper.OLDgetSQLiteTypeFromSQLServer("image"));
            Assert.Equal(TypeSQLiteMapper.datetimeValue, TypeSQLiteMapper.getSQLiteType(typeof(DateTime?)));
            Assert.Equal(TypeSQLiteMapper.floatValue, TypeSQLiteMapper.getSQLiteType(typeof(double)));
            Assert.Equal(TypeSQLiteMapper.varcharValue, TypeSQLiteMapper.getSQLiteType(typeof(Guid)));
        }

        [Fact]
        public void ConnectionTypesAreFoundByReflection()
        {
            // Finds exactly six types that derive from ParentConnectionString, the SQL Server and
            // SMO ones among them.
            var types = Reflectionhelper.GetEnumerableOfType<ParentConnectionString>();

            Assert.Equal(6, types.Count);
            Assert.Contains(typeof(SqlServerConnectionStrings), types);
            Assert.Contains(typeof(SmoConnection), types);
            Assert.Equal(typeof(OracleConnectionString), Reflectionhelper.GetConnectorTypeByName<ParentConnectionString>("OracleConnectionString"));
            // Lookup by name is case sensitive, so the lower-case name yields null.
            Assert.Null(Reflectionhelper.GetConnectorTypeByName<ParentConnectionString>("oracleconnectionstring"));
        }
    }
}
