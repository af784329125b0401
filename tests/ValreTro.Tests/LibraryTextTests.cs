/*
 * Exercises the BLLMelveto helpers directly. It converts Persian (Solar Hijri) date strings to
 * Gregorian values, formats numbers with thousands grouped and a slash before the fraction, checks
 * names and groups digits, round-trips encrypted strings with a key, and reads a bordered text box
 * back from screen pixels. Each test builds fresh helpers and shares no state with the others. The
 * culture test swaps the thread culture and restores it in finally. Only the last test needs a UI
 * thread, which it gets through FormDriver.Ui.
 */
namespace ValreTro.Tests;

using System;
using System.Drawing;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using BLLMelveto;
using Xunit;

/// <summary>Persian dates, FormatReternText, ValiDatingText, Hashing and TextBoxWithColorBorder.</summary>
public class LibraryTextTests
{
    [Fact]
    public void PersianDatesConvertToGregorian()
    {
        var func = new FuncFindTafzillOrMoeen();

        // 1403/01/01, the first day of the Persian year, is 20 March 2024, and both conversion
        // methods must agree on it.
        Assert.Equal(new DateTime(2024, 3, 20), func.PersianDateStringToDateTime("1403/01/01"));
        Assert.Equal(new DateTime(2024, 3, 20), func.GetMiladiFromShamsi("1403/01/01"));
        // The string form adds the time of day after the date, so it is parsed with the invariant
        // culture and that fixed pattern, and the date and the time are then checked separately.
        DateTime stamped = DateTime.ParseExact(func.PersianDateStringToDateTimeString("1403/01/01"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        Assert.Equal(new DateTime(2024, 3, 20), stamped.Date);
        // The time part comes from the clock at conversion, so it must fall within the minute
        // before this assertion.
        Assert.InRange(stamped.TimeOfDay, DateTime.Now.TimeOfDay - TimeSpan.FromMinutes(1), DateTime.Now.TimeOfDay);
    }

    [Fact]
    public void PersianDatesHandleLeapDaysUnpaddedPartsAndRejectImpossibleDates()
    {
        var func = new FuncFindTafzillOrMoeen();

        Assert.Equal(new DateTime(2021, 3, 20), func.PersianDateStringToDateTime("1399/12/30"));
        // Parts without leading zeros are accepted: 1403/7/1 is read as month 7, day 1.
        Assert.Equal(new DateTime(2024, 9, 22), func.PersianDateStringToDateTime("1403/7/1"));
        // The first six months have 31 days, so 06/31 is valid, while month 7 has only 30, making
        // 07/31 out of range.
        Assert.Equal(new DateTime(2024, 9, 21), func.GetMiladiFromShamsi("1403/06/31"));
        Assert.Throws<ArgumentOutOfRangeException>(() => func.GetMiladiFromShamsi("1402/12/30"));
        Assert.Throws<ArgumentOutOfRangeException>(() => func.PersianDateStringToDateTime("1403/07/31"));
    }

    [Fact]
    public void PersianDatesDoNotDependOnTheCurrentCulture()
    {
        CultureInfo before = Thread.CurrentThread.CurrentCulture;
        try
        {
            // en-GB reads dates day first; the results must match the Gregorian values anyway.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            Assert.Equal(new DateTime(2024, 5, 4), new FuncFindTafzillOrMoeen().PersianDateStringToDateTime("1403/02/15"));
            Assert.StartsWith("2024-05-04 ", new FuncFindTafzillOrMoeen().PersianDateStringToDateTimeString("1403/02/15"));
        }
        finally { Thread.CurrentThread.CurrentCulture = before; }
    }

    [Fact]
    public void FormatGroupsThousandsAndCutsTheFractionAfterASlash()
    {
        // The second argument caps the fraction digits, so .891 becomes /89, and the slash stands
        // in place of the decimal point.
        Assert.Equal("1,234,567/89", new FormatReternText().format("1234567.891", 2));
    }

    [Fact]
    public void FormatKeepsShortFractionsAndWritesZeroBeforeAFractionButNotAlone()
    {
        var text = new FormatReternText();

        // A shorter fraction is kept as it is and is not padded to the allowed digits.
        Assert.Equal("1,234/5", text.format("1234.5", 2));
        Assert.Equal("0/25", text.format("0.25", 3));
        // A missing integer part is written as 0.
        Assert.Equal("0/7", text.format(".7", 2));
        Assert.Equal("-0/5", text.format("-0.5", 2));
        Assert.Equal("-1,234", text.format("-1234", 0));
        // Zero and empty input both give an empty string, not "0".
        Assert.Equal("", text.format("0", 2));
        Assert.Equal("", text.format("", 2));
    }

    [Fact]
    public void ValiDatingTextChecksNamesAndGroupsDigits()
    {
        var check = new ValiDatingText();

        Assert.Equal("1,234,567", check.NumberCmicolon("1234567"));
        Assert.Equal("123", check.NumberCmicolon("123"));
        Assert.False(check.ValidateName(""));
        Assert.True(check.ValidateName("علی"));
    }

    [Fact]
    public void HashingDecryptsWhatItEncrypted()
    {
        var hashing = new Hashing();
        // Persian and Latin text are mixed so that the round trip covers non-ASCII characters.
        string secret = hashing.EncryptString("گذرواژه sa", "Melveto");

        Assert.NotEqual("گذرواژه sa", secret);
        Assert.Equal("گذرواژه sa", hashing.DecryptString(secret, "Melveto"));
        // Decrypting with a different key must throw rather than return altered text.
        Assert.Throws<CryptographicException>(() => hashing.DecryptString(secret, "other"));
    }

    [Fact]
    public void TextBoxWithColorBorderDrawsItsBorderInTheColourSet() => FormDriver.Ui(() =>
    {
        var box = new TextBoxWithColorBorder { Location = new Point(20, 20), Width = 120, BorderColor = Color.Red };
        using var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(200, 100) };
        form.Controls.Add(box);
        form.Show();
        // Pumps messages for about 400 ms so that the form and the box have painted before the
        // screen is copied.
        for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(20); }

        // The border is drawn on all four edges of the text box's window, inside its own 3D border.
        using var shot = new Bitmap(box.ClientSize.Width, box.ClientSize.Height);
        // The pixels come from the screen, so the form must be shown and uncovered at its fixed
        // location.
        using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(box.PointToScreen(Point.Empty), Point.Empty, shot.Size);
        Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, shot.Height / 2).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(shot.Width / 2, 0).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(shot.Width - 1, shot.Height / 2).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(shot.Width / 2, shot.Height - 1).ToArgb());
        // The centre keeps the text box's white background, so the colour is confined to the
        // edges.
        Assert.Equal(Color.White.ToArgb(), shot.GetPixel(shot.Width / 2, shot.Height / 2).ToArgb());
    });
}
