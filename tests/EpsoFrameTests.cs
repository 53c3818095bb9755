/*
 * Checks that the TelvoRix and SelvaNex Epso builders produce the same request frames, and that
 * both parsers return a reply's payload only when its function bytes and BCC match. Expected
 * frames are built by hand with WithBcc, so each assertion pins the whole frame, including the
 * trailing NUL or the padding to 64 characters.
 */
using System.Linq;
using Xunit;
using SelvaNexEpso = SelvaNex.RUD.Epso;
using TelvoRixEpso = TelvoRix.RUD3_v2.Epso;

namespace Tests
{
  /// <summary>
  /// The EPSO frame rules of both Epso files: SOH, 'S' (answers 's'), the id in two upper-case hex
  /// digits, two function bytes, STX, data, ETX and a BCC that XORs every byte before it, with 0x20
  /// set.
  /// </summary>
  public class EpsoFrameTests
  {
    const char SOH = '\u0001', STX = '\u0002', ETX = '\u0003';

    /// <summary>
    /// Every char is XORed in turn and then bit 0x20 is set; for SOH followed by 'S' this gives
    /// 0x01 ^ 0x53 = 0x52, then 0x72, which is 'r'.
    /// </summary>
    static string WithBcc(string frame)
    {
      return frame + (char)(frame.Aggregate(0, (bcc, c) => bcc ^ c) | 0x20);
    }

    [Fact]
    public void RequestsCarryTheIdInHexAndEndWithTheBcc()
    {
      // The id 0x3C becomes "3C", and the function arguments 65 and 49 become 'A' and '1'; a
      // single NUL follows the BCC.
      string read = WithBcc(SOH + "S3CA1" + STX + ETX) + '\0';
      Assert.Equal(read, TelvoRixEpso.readCardBuffer(0x3C, 65, 49));
      Assert.Equal(read, SelvaNexEpso.readCardBuffer(0x3C, 65, 49));
      Assert.Equal(WithBcc(SOH + "SF0B1" + STX + "255" + ETX), SelvaNexEpso.OutputON(0xF0, 66, 49));
      Assert.Equal(WithBcc(SOH + "SA9B0" + STX + ETX), SelvaNexEpso.OutputOff(0xA9, 66, 48));
      Assert.Equal(WithBcc(SOH + "S0BE1" + STX + ETX) + '\0', TelvoRixEpso.readSignature(0x0B));
      Assert.Equal(WithBcc(SOH + "S0051" + STX + "CODE" + ETX).PadRight(64, '\0'),
                   TelvoRixEpso.writeCardCode(0, "CODE".ToCharArray()));
      Assert.Equal(WithBcc(SOH + "SB051" + STX + "04A1" + ETX).PadRight(64, '\0'),
                   SelvaNexEpso.writeCardCode(0xB0, new byte[] { 0x04, 0xA1 }));
    }

    [Fact]
    public void RepliesGiveTheirPayloadOnlyWithTheRightFunctionAndBcc()
    {
      string reply = WithBcc(SOH + "s00A1" + STX + "04A1B2C3" + ETX);
      // Flipping the lowest bit of the last character breaks only the BCC and leaves the header
      // and payload as they were.
      string wrongBcc = reply.Substring(0, reply.Length - 1) + (char)(reply[reply.Length - 1] ^ 1);
      string wrongFunction = WithBcc(SOH + "s00A7" + STX + "04A1B2C3" + ETX);
      foreach (string frame in new[] { reply, wrongBcc, wrongFunction })
      {
        // Only the intact reply yields its payload; a bad BCC or a bad function gives an empty
        // string from both methods of both classes.
        string expected = frame == reply ? "04A1B2C3" : "";
        Assert.Equal(expected, TelvoRixEpso.getCardBuffer(frame, 65, 49));
        Assert.Equal(expected, TelvoRixEpso.getAnswer(frame, 65, 49));
        Assert.Equal(expected, SelvaNexEpso.getCardBuffer(frame, 65, 49));
        Assert.Equal(expected, SelvaNexEpso.getAnswer(frame, 65, 49));
      }
      string signature = WithBcc(SOH + "s00E1" + STX + "RUD-4 RUD4-0001" + ETX);
      Assert.Equal("RUD-4 RUD4-0001", TelvoRixEpso.getSignature(signature));
      Assert.Equal("", TelvoRixEpso.getSignature(WithBcc(SOH + "s00E2" + STX + "RUD-4" + ETX)));
    }
  }
}
