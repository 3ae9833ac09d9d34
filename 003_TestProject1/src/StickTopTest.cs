/*
 * Checks that a StickTop built from a null Varables reference reports its colours as four
 * comma-separated integers, then ends inconclusive.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

using StickTops;

namespace TestProject1
{
    /// <summary>
    ///このクラスは StickTop の単体テストです
    ///</summary>
    [TestClass()]
    public class StickTopTest
    {

        private TestContext testContextInstance;

        /// <summary>
        ///現在のテストの実行についての情報および機能を
        ///提供するテスト コンテキストを取得または設定します。
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }


        /// <summary>
        ///GetColors のテスト
        ///</summary>
        [TestMethod()]
        public void GetColorsTest()
        {
            Varables tmpVarables = null;
            Varables tmpVarablesA = null;
            // Passed by ref, so the constructor could replace tmpVarables; the first assertion
            // expects it to stay null like tmpVarablesA.
            StickTop target = new StickTop(ref tmpVarables);
            string expected = "-16777216,-10496,-16777216,-32"; // Black, Gold, Black, LightYellow
            string actual;
            actual = target.GetColors();
            Assert.AreEqual(tmpVarablesA, tmpVarables);
            Assert.AreEqual(expected, actual);
            // Runs only if both assertions pass, and reports the test as inconclusive instead of
            // passed.
            Assert.Inconclusive("Verify the correctness of this test method.");
        }
    }
}
