/*
 * Checks the hex encoding that the Unicode option calls rely on: its exact output, the round trip,
 * and the length limits on encoding and decoding.
 */
using System;
using DotNetPluginCommon;
using Xunit;

namespace DotNetPluginCommon.Tests
{
    public class EncodingTests
    {
        [Fact]
        public void NonLatinTextRoundTripsThroughHex()
        {
            string text = "سلام Aé";
            string encoded = LanlafenAPIExtender.EncodeStringToHex(text);
            // Each character becomes four uppercase hex digits of its UTF-16 code unit, so seven
            // characters give 28 digits, with the space as 0020 and A as 0041.
            Assert.Equal("06330644062706450020004100E9", encoded);
            Assert.Equal(text, LanlafenAPIExtender.DecodeStringFromHex(encoded));
        }

        [Fact]
        public void EncodingAcceptsUpTo62CharactersOnly()
        {
            Assert.Equal(62 * 4, LanlafenAPIExtender.EncodeStringToHex(new string('ی', 62)).Length);
            // Assert.Throws wants the exact type, so 63 characters must throw System.Exception
            // itself.
            Assert.Throws<Exception>(() => LanlafenAPIExtender.EncodeStringToHex(new string('a', 63)));
        }

        [Fact]
        public void DecodingRejectsLengthThatIsNotAMultipleOfFour()
        {
            Assert.Throws<Exception>(() => LanlafenAPIExtender.DecodeStringFromHex("0041E"));
        }
    }
}
