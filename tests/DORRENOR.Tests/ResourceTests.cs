using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DORRENOR.Tests
{
    public class ResourceTests
    {
        /// <summary>Every form of the program is built from its designer code and reads its images without a resource error.</summary>
        [Fact]
        public void EveryFormReadsItsResources()
        {
            Type[] oForms = typeof(FrmMain).Assembly.GetTypes()
                .Where(t => typeof(Form).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
            Assert.True(oForms.Length > 40);
            foreach (Type t in oForms)
            {
                Ui.Run(() => ((Form)Activator.CreateInstance(t)).Dispose());
            }
        }
    }
}
