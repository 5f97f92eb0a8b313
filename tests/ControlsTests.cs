/*
 * Drives the span, center, Y-scale and style controls of a freshly opened MainForm and checks how
 * each change moves the other controls, the spectrum analyzer and the waterfall. Each test opens
 * its own form through FormDriver and closes it at the end. SettingsTests expects closing to save
 * the settings, so values left here can reach the next form opened.
 */
using System.Windows.Forms;
using SDRSharp.PanView;
using Xunit;

namespace SpectrumSpy.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void SpanSetsTheSpectrumWidthAndTheCenterLimits()
        {
            var form = FormDriver.Open();
            var span = form.Find<ComboBox>("spanComboBox");
            var center = form.Find<NumericUpDown>("centerNumericUpDown");
            var analyzer = form.Find<SpectrumAnalyzer>("spectrumAnalyzer");

            // Span index 0 is a 10 MHz span. The center box counts in MHz, so its limits of 30 and
            // 1895 are MHz, while SpectrumWidth is in Hz.
            span.SelectedIndex = 0;
            Assert.Equal(10000000, analyzer.SpectrumWidth);
            Assert.Equal(10000000, form.Find<Waterfall>("waterfall").SpectrumWidth);
            Assert.Equal(30, center.Minimum);
            Assert.Equal(1895, center.Maximum);

            // the full span leaves one center, and the center box is moved to it
            center.Value = 1895;
            // The center is left at 1895 first because that lies above the single allowed center,
            // 962. The assertions then show the value being pulled down to 962 and the analyzer
            // given 962 × 1,000,000 Hz.
            span.SelectedIndex = 7;
            Assert.Equal(962, center.Minimum);
            Assert.Equal(962, center.Value);
            Assert.Equal(962000000, analyzer.CenterFrequency);
            form.Close();
        }

        [Fact]
        public void CenterRetunesTheAnalyzerAndTheWaterfall()
        {
            var form = FormDriver.Open();
            form.Find<ComboBox>("spanComboBox").SelectedIndex = 1;
            // 150 in the center box (MHz) should reach both displays as 150000000 Hz.
            form.Find<NumericUpDown>("centerNumericUpDown").Value = 150;
            Assert.Equal(150000000, form.Find<SpectrumAnalyzer>("spectrumAnalyzer").CenterFrequency);
            Assert.Equal(150000000, form.Find<Waterfall>("waterfall").CenterFrequency);
            form.Close();
        }

        [Fact]
        public void YScaleIsRoundedToTensKeepsMinBelowMaxAndSetsTheDisplayRange()
        {
            var form = FormDriver.Open();
            var minY = form.Find<NumericUpDown>("minYNumericUpDown");
            var maxY = form.Find<NumericUpDown>("maxYNumericUpDown");
            var analyzer = form.Find<SpectrumAnalyzer>("spectrumAnalyzer");
            var waterfall = form.Find<Waterfall>("waterfall");
            minY.Value = -90;
            maxY.Value = 0;

            // With -90..0 set first, -25 is expected to round to the ten -20. The minimum box may
            // then rise no higher than -30, ten below the maximum.
            maxY.Value = -25;
            Assert.Equal(-20, maxY.Value);
            Assert.Equal(-30, minY.Maximum);

            // -47 rounds to -40, which lifts the maximum's floor to -30. Both displays take the
            // top as DisplayOffset (-20) and the gap as DisplayRange: -20 - (-40) = 20.
            minY.Value = -47;
            Assert.Equal(-40, minY.Value);
            Assert.Equal(-30, maxY.Minimum);
            Assert.Equal(-20, analyzer.DisplayOffset);
            Assert.Equal(20, analyzer.DisplayRange);
            Assert.Equal(-20, waterfall.DisplayOffset);
            Assert.Equal(20, waterfall.DisplayRange);
            form.Close();
        }

        [Fact]
        public void StyleSetsTheAnalyzersSpectrumStyle()
        {
            var form = FormDriver.Open();
            // Index 2 of the style box is expected to map to DynamicGradient.
            form.Find<ComboBox>("displayStyleComboBox").SelectedIndex = 2;
            Assert.Equal(SpectrumStyle.DynamicGradient, form.Find<SpectrumAnalyzer>("spectrumAnalyzer").SpectrumStyle);
            form.Close();
        }
    }
}
