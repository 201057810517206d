/*
 * Checks that reading the MELVAVEL.Utils.Paths properties creates the Base folder tree, with a
 * workstation subfolder chosen from the clientname and computername environment variables, and
 * that a missing Base folder makes the type's initialization fail. ReadPaths loads the assembly
 * into a new collectible AssemblyLoadContext for each read, so Paths initializes again under the
 * environment each test sets up. Both tests restore the environment and the folders they changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

namespace DryCleanApp.Tests
{
    public class PathsTests
    {
        private const string Base = "/media/MelvaVel/";
        /// <summary>
        /// Property names in the same order as the expected array built in
        /// CreatesFoldersWithWorkstationSubfolder, because Assert.Equal compares the two arrays
        /// position by position.
        /// </summary>
        private static readonly string[] Names = { "Base", "Bin", "BinNet", "BinNetCore", "EPS", "EFR", "Logs", "Temp", "BAM" };

        // Reads Names from a fresh copy of MELVAVEL.Utils, so its static constructor runs again.
        private static string[] ReadPaths()
        {
            var context = new AssemblyLoadContext("Paths", true);
            try
            {
                // Loading the assembly by file path into the new context gives a separate copy of
                // Paths, so its static initialization runs again instead of reusing the copy
                // already loaded in the default context.
                var type = context.LoadFromAssemblyPath(typeof(MELVAVEL.Utils.Paths).Assembly.Location).GetType("MELVAVEL.Utils.Paths");
                // The properties are static, so GetValue gets a null target; a failure while
                // initializing the type comes out wrapped in a TargetInvocationException.
                return Names.Select(name => (string)type.GetProperty(name).GetValue(null)).ToArray();
            }
            finally
            {
                context.Unload();
            }
        }

        [Theory]
        [InlineData(null, null, "")]
        [InlineData("WS07", "WS08", "WS07")]
        [InlineData("console", "WS08", "WS08")]
        [InlineData(null, "<machine>", "")]
        public void CreatesFoldersWithWorkstationSubfolder(string clientName, string computerName, string workstation)
        {
            // Path.Combine returns path unchanged when workstation is empty, so in those rows no
            // subfolder is expected.
            string Sub(string path) => Path.Combine(path, workstation);
            var eps = Sub(Base + "EPS");
            // EFR is nested under the workstation's EPS folder: for WS07 it is
            // Base/EPS/WS07/EFR/WS07.
            var expected = new[] { Base, Base + "Bin", Base + "Bin.Net", Base + "Bin.NetCore", eps, Sub(eps + "/EFR"), Sub(Base + "Logs"), Sub(Base + "Temp"), Sub(Base + "BAM") };
            // Existing subfolders are recorded first, or null when Base is absent, so that cleanup
            // deletes only the folders this run created.
            var before = Directory.Exists(Base) ? Directory.GetDirectories(Base, "*", SearchOption.AllDirectories) : null;
            var oldClient = Environment.GetEnvironmentVariable("clientname");
            var oldComputer = Environment.GetEnvironmentVariable("computername");
            try
            {
                Directory.CreateDirectory(Base);
                Environment.SetEnvironmentVariable("clientname", clientName);
                Environment.SetEnvironmentVariable("computername", computerName == "<machine>" ? Environment.MachineName.ToUpperInvariant() : computerName);

                Assert.Equal(expected, ReadPaths());
                // Returning the paths is not enough; every folder must also exist on disk, and
                // each path serves as its own failure message.
                Assert.All(expected, path => Assert.True(Directory.Exists(path), path));
            }
            finally
            {
                Environment.SetEnvironmentVariable("clientname", oldClient);
                Environment.SetEnvironmentVariable("computername", oldComputer);
                // Where(Directory.Exists) skips folders that were already removed along with a
                // deleted parent.
                if (before == null)
                    Directory.Delete(Base, true);
                else
                    foreach (var path in Directory.GetDirectories(Base, "*", SearchOption.AllDirectories).Except(before).Where(Directory.Exists))
                        Directory.Delete(path, true);
            }
        }

        [Fact]
        public void MissingBaseFailsTypeInitialization()
        {
            var existed = Directory.Exists(Base);
            // A base folder with content is a real installation's: leave it alone.
            if (existed && Directory.EnumerateFileSystemEntries(Base).Any())
                return;
            if (existed)
                Directory.Delete(Base);
            try
            {
                // Two layers of wrapping: reflection's TargetInvocationException, then the
                // TypeInitializationException that carries the message.
                var error = Assert.Throws<TargetInvocationException>(() => ReadPaths()).InnerException;
                Assert.Equal("Base path /media/MelvaVel/ not found", Assert.IsType<TypeInitializationException>(error).InnerException.Message);
            }
            finally
            {
                if (existed)
                    Directory.CreateDirectory(Base);
            }
        }
    }
}
