/*
 * Checks that the login form shows the school code saved by SetRegistry, and that reading the logo
 * image still throws NotSupportedException.
 */
using System;
using System.Windows.Forms;
using Bootstrap;
using Xunit;

namespace TosifiApp.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginShowsTheSavedSchoolCode()
        {
            RegionLoginForm.SetRegistry("461690", "user");
            using (var form = new RegionLoginForm())
                Assert.Equal("461690", Helpers.Field<TextBox>(form, "tb_SchoolCode").Text);
        }

        [Fact]
        public void ImageLookupsStayRefused()
        {
            Assert.Throws<NotSupportedException>(() => ImageResources.logo);
        }
    }
}
