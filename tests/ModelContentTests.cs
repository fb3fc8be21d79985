/*
 * Checks what a model holds before any solve. This covers reading whole files and parts of files
 * into SourceStatements, plain model fields and the error handling switched by UseExceptions. It
 * also covers each way of adding index sets, data constants, strings, macros, defines and data
 * vectors. Each test builds its own model through a new library object. Added items also show up,
 * in the order added, in the Symbols collection. Errors either throw or return null and a result
 * code, depending on UseExceptions.
 */
using System.Collections;
using Xunit;
using Zalrivio.OptiMax;

namespace Zalrivio.OptiMax.Tests
{
    public class ModelContentTests
    {
        /// <summary>
        /// A new library object for each model keeps the tests from sharing models; no language is
        /// given, so the default is used.
        /// </summary>
        static Model NewModel(string name = "m")
        {
            return new OptiMax().Models.Add(name);
        }

        /// <summary>
        /// Returns the element names of a set in order, for comparing with expected arrays.
        /// </summary>
        static string[] Names(IndexSet set)
        {
            return set.Elements.Cast<IndexElement>().Select(e => e.Name).ToArray();
        }

        [Fact]
        public void ReadParseAndModelFields()
        {
            Model model = NewModel();
            string file = Path.Combine(Path.GetTempPath(), "optimax-read.mpl");
            File.WriteAllLines(file, new[] { "TITLE plan;", "VARIABLES x;", "MODEL", "MAX z = x;", "SUBJECT TO", "c: x <= 4;", "END" });
            // The define is added before the read, so it is in place while the file is read.
            model.Defines.Add("DEBUG");
            Assert.Equal(ResultType.Success, model.ReadModel(file));
            // Filename is only the name part of the path; Pathname keeps the full path that was
            // passed in.
            Assert.Equal("optimax-read.mpl", model.Filename);
            Assert.Equal(file, model.Pathname);
            Assert.Contains("MAX z = x;", model.SourceStatements);
            Assert.Equal(ResultType.Success, model.ReadFile(file));
            Assert.Equal(ResultType.Success, model.CheckSyntax(file));

            Assert.Equal(ResultType.Success, model.ReadFilePart(file, 3, 2));
            Assert.Equal("MODEL\nMAX z = x;\n", model.SourceStatements);
            // With a single marker, reading runs from the first line that starts with it to the
            // end of the file.
            model.ReadFilePart(file, "SUBJECT");
            Assert.StartsWith("SUBJECT TO", model.SourceStatements);
            // With two markers, both the start line and the end line are included.
            model.ReadFilePart(file, "MODEL", "SUBJECT");
            Assert.Equal("MODEL\nMAX z = x;\nSUBJECT TO\n", model.SourceStatements);
            // With a marker and a count, one line is read from "VARIABLES x;".
            model.ReadFilePart(file, "VARIABLES", 1);
            Assert.Equal("VARIABLES x;\n", model.SourceStatements);
            model.ReadFilePart(file, 6);
            Assert.Equal("c: x <= 4;\nEND\n", model.SourceStatements);

            // Parse stores the text exactly as given, with no newline added.
            Assert.Equal(ResultType.Success, model.Parse("VARIABLES y;"));
            Assert.Equal("VARIABLES y;", model.SourceStatements);
            Assert.Equal(ResultType.Success, model.ParseModel("MODEL MIN z = y; END"));

            model.Title = "Plan";
            model.WorkingDirectory = "/tmp";
            model.ResultString = "done";
            model.LastResult = ResultType.NoSolution;
            Assert.Equal(("Plan", "/tmp", "done", ResultType.NoSolution),
                (model.Title, model.WorkingDirectory, model.ResultString, model.LastResult));
            model.IndexSets.Add("i", 1, 3);
            // ClearModel empties the symbol table, including the set just added.
            model.ClearModel();
            Assert.Equal(0, model.Symbols.Count);
        }

        [Fact]
        public void MissingFileThrowsOrReportsFileNotFound()
        {
            Model model = NewModel();
            string missing = Path.Combine(Path.GetTempPath(), "no-such-model.mpl");
            // By default UseExceptions is on, so a failing read throws, and the message names the
            // result type.
            var ex = Assert.Throws<ModelResultException>(() => model.ReadModel(missing));
            Assert.Contains("FileNotFound", ex.Message);
            model.UseExceptions = false;
            // With exceptions off, the same failure comes back as FileNotFound and is also kept in
            // LastResult and Error.
            Assert.Equal(ResultType.FileNotFound, model.ReadFile(missing));
            Assert.Equal(ResultType.FileNotFound, model.LastResult);
            Assert.Equal(missing, model.Error.Filename);
            Assert.Contains("no-such-model.mpl", model.Error.Message);
        }

        [Fact]
        public void IndexSetsEveryKindOfAdd()
        {
            Model model = NewModel();
            IndexSets sets = model.IndexSets;
            // Ten sets are added in ten different ways: a number range, a named range ("p" plus 1
            // to 2 gives p1 and p2), numbers as an array or as text, and names as an array or
            // list. The rest are a parenthesized list, a "1..2" range, and two aliases that copy
            // another set by name or by object.
            IndexSet months = sets.AddNumRange("month", 1, 3);
            IndexSet plants = sets.AddNameRange("plant", "p", 1, 2);
            IndexSet years = sets.AddNumSet("year", new[] { 2020, 2022 });
            IndexSet codes = sets.AddNumSet("code", "7, 9");
            IndexSet cities = sets.AddNameSet("city", new[] { "Oslo", "New York", "Rome" });
            IndexSet colors = sets.AddNameSet("color", new List<string> { "red", "blue" });
            IndexSet days = sets.Add("day", "(mon, tue)");
            IndexSet steps = sets.Add("step", "1..2");
            IndexSet month2 = sets.AddAlias("month2", "month");
            IndexSet plant2 = sets.AddAlias("plant2", plants);

            Assert.Equal(10, sets.Count);
            Assert.Equal(new[] { "1", "2", "3" }, Names(months));
            Assert.Equal(IndexType.NumRange, months.Type);
            Assert.Equal(new[] { "p1", "p2" }, Names(plants));
            // Elements of a number set carry the number itself as Value, so the second element of
            // year is 2022 rather than 2.
            Assert.Equal(2022, years[2].Value);
            Assert.Equal(IndexType.NumSet, codes.Type);
            Assert.Equal(9, codes[2].Value);
            Assert.Equal(new[] { "Oslo", "New York", "Rome" }, Names(cities));
            Assert.Equal(3, cities.Count);
            // Elements of a name set carry their position from 1 as Value, so "New York" is 2;
            // FullName is the set name with the element in brackets.
            Assert.Equal(2, cities["New York"].Value);
            Assert.Equal("city[Rome]", cities[3].FullName);
            Assert.Equal(new[] { "red", "blue" }, Names(colors));
            Assert.Equal(new[] { "mon", "tue" }, Names(days));
            Assert.Equal(new[] { "1", "2" }, Names(steps));
            Assert.Equal(Names(months), Names(month2));
            Assert.Equal(Names(plants), Names(plant2));

            // Both setters replace all current elements; SetElements takes either a string array
            // or an untyped IEnumerable.
            Assert.True(months.SetNumberRange(5, 6));
            Assert.Equal(new[] { "5", "6" }, Names(months));
            Assert.True(cities.SetElements(new[] { "Paris" }));
            Assert.Equal(new[] { "Paris" }, Names(cities));
            Assert.True(colors.SetElements((IEnumerable)new object[] { "green", "white" }));
            Assert.Equal(new[] { "green", "white" }, Names(colors));

            // city was the fifth set added, and lookup by name ignores case ("YEAR").
            Assert.Equal(5, sets.Locate("city"));
            Assert.Equal("plant", sets[2].Name);
            Assert.Equal("year", sets["YEAR"].Name);
            Assert.Equal(10, sets.Cast<IndexSet>().Count());
        }

        [Fact]
        public void IndexSetOverDomainsAndElementSubscripts()
        {
            Model model = NewModel();
            model.IndexSets.AddNameSet("from", new[] { "a", "b" });
            model.IndexSets.AddNameSet("to", new[] { "c", "d" });
            // The name is read as a declaration over the domains from and to. The flat list is
            // taken two at a time, giving the pairs (a,d) and (b,c), so 4 names make 2 elements.
            IndexSet route = model.IndexSets.AddNameSet("route[from,to]", new[] { "a", "d", "b", "c" });
            Assert.Equal("route[from,to]", route.Declaration);
            Assert.Equal(2, route.Domains.Count);
            Assert.Equal("to", route.Domains[2].Name);
            Assert.Equal(2, route.Count);
            IndexElement second = route[2];
            Assert.Equal("b,c", second.Name);
            Assert.Equal(2, second.Count);
            // For the pair b,c, b is the 2nd element of from and c is the 1st of to, giving
            // subscript values 2 and 1.
            Assert.Equal(new[] { 2, 1 }, second.Subscripts.Cast<IndexSubscript>().Select(s => s.Value).ToArray());
        }

        [Fact]
        public void IndexSetLookupsFailForMissingNamesAndNumbers()
        {
            Model model = NewModel();
            IndexSet set = model.IndexSets.AddNameSet("s", new[] { "x" });
            Assert.Equal(0, model.IndexSets.Locate("none"));
            // Bad names and numbers fail in the same way for the set collection and for the
            // elements inside one set.
            Assert.Throws<CollectionValidNameIndexException>(() => model.IndexSets["none"]);
            Assert.Throws<CollectionValidRangeIndexException>(() => model.IndexSets[2]);
            Assert.Throws<CollectionValidNameIndexException>(() => set["y"]);
            Assert.Throws<CollectionValidRangeIndexException>(() => set[2]);
        }

        [Fact]
        public void DuplicateOrUnknownIndexInDeclarationIsAnAddError()
        {
            Model model = NewModel();
            model.IndexSets.AddNumRange("i", 1, 2);
            // Reusing the name i throws. The failure is also recorded as ParserError, with the
            // clashing token kept in Error.TokenStr.
            var dup = Assert.Throws<ModelAddErrorException>(() => model.IndexSets.AddNumRange("i", 1, 3));
            Assert.Contains("'i' is already defined", dup.Message);
            Assert.Equal(ResultType.ParserError, model.LastResult);
            Assert.Equal("i", model.Error.TokenStr);
            // j is not a defined set, so the declaration is rejected, and Error.LineStr holds the
            // whole declaration text.
            var unknown = Assert.Throws<ModelAddErrorException>(() => model.DataVectors.Add("cost[j]", new[] { 1.0 }));
            Assert.Contains("'j'", unknown.Message);
            Assert.Equal("cost[j]", model.Error.LineStr);
            model.UseExceptions = false;
            // With exceptions off, a failed add returns null: the constant clashes with set i, and
            // the set uses the unknown domain k. Neither leaves a symbol behind, so only set i
            // remains.
            Assert.Null(model.DataConstants.Add("i", 3.0));
            Assert.Null(model.IndexSets.AddNameSet("j[k]", new[] { "a" }));
            Assert.Equal(1, model.Symbols.Count);
        }

        [Fact]
        public void DataConstantsStringsMacrosAndDefines()
        {
            Model model = NewModel();
            DataConstant rate = model.DataConstants.Add("rate", 0.5);
            // The value given as text is parsed, so "120" becomes 120.
            DataConstant cap = model.DataConstants.Add("cap", "120", "");
            // With no callback registered, a constant added by name alone holds 0.
            DataConstant asked = model.DataConstants.Add("asked");
            Assert.Equal(120, cap.Value);
            Assert.Equal(0, asked.Value);
            rate.Value = 0.75;
            Assert.Equal(0.75, model.DataConstants["rate"].Value);
            Assert.Equal("cap", model.DataConstants[2].Name);
            Assert.Equal(3, model.DataConstants.Count);
            Assert.Equal(0, model.DataConstants.Locate("none"));

            DataString label = model.DataStrings.Add("label", "North");
            // Single quotes around the text value are removed, so the stored string is kg.
            model.DataStrings.Add("unit", "'kg'", "");
            Assert.Equal("kg", model.DataStrings["unit"].ValueStr);
            label.ValueStr = "South";
            Assert.Equal("South", model.DataStrings[1].ValueStr);

            // The macro's text "42" gives it a numeric Value of 42.
            Macro total = model.Macros.Add("total", "42");
            Assert.Equal(42, total.Value);
            Assert.Equal("total", model.Macros["total"].Name);
            Assert.Equal(1, model.Macros.Count);

            model.Defines.Add("DEBUG");
            model.Defines.Add("FAST");
            // GetStr joins the defines with ';' in the order added, and Locate numbers them from
            // 1.
            Assert.Equal("DEBUG;FAST", model.Defines.GetStr());
            Assert.Equal(2, model.Defines.Locate("FAST"));
        }

        [Fact]
        public void DataConstantWithoutValueAsksTheCallback()
        {
            Model model = NewModel();
            // The callback gets the name, a default value, the user object and the model. It
            // answers 9.5 for "asked" and passes the default back for any other name.
            model.RegisterReqDataValueCallback((name, def, user, m) => name == "asked" ? 9.5 : def, null);
            // An empty value text makes the add ask the registered callback for the value.
            Assert.Equal(9.5, model.DataConstants.Add("asked", "", "").Value);
        }

        [Fact]
        public void DataVectorsDenseSparseListAndCursor()
        {
            Model model = NewModel();
            model.IndexSets.AddNameSet("p", new[] { "a", "b" });
            model.IndexSets.AddNumRange("t", 1, 3);
            // For demand[p,t] over 2 by 3 elements, the last index runs fastest. So ("b", 2) sits
            // at (2-1)*3 + 2 = 5 and holds 5, and Position keeps that place after the lookup.
            DataVector dense = model.DataVectors.Add("demand[p,t]", new[] { 1.0, 2, 3, 4, 5, 6 });
            Assert.Equal(6, dense.Count);
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5, 6 }, dense.Values.Cast<double>().ToArray());
            Assert.Equal(5, dense["b", 2]);
            Assert.Equal(5, dense.Position);
            // An element name that is not in p gives 0 instead of throwing.
            Assert.Equal(0, dense["c", 2]);
            Assert.Equal("t", dense.Domains[2].Name);

            VectorSubscript p = dense.Subscripts[1];
            // Setting the lower number of subscript p to 2 restricts enumeration to p = b. That
            // yields the values 4, 5 and 6, and the subscript's ValueStr becomes "b".
            p.LoNr = 2;
            Assert.Equal(new[] { 4.0, 5, 6 }, dense.Cast<double>().ToArray());
            Assert.Equal("b", p.ValueStr);

            // In sparse form the values come in triples of p number, t number and value. So 2, 3,
            // 7.5 puts 7.5 at (b, 3), and only one entry is stored.
            DataVector sparse = model.DataVectors.Add("cost[p,t]", new[] { 2.0, 3, 7.5 }, DataType.Sparse);
            Assert.Equal(1, sparse.Count);
            Assert.Equal(7.5, sparse["b", 3]);
            Assert.Equal(DataType.Sparse, sparse.Type);

            DataVector list = model.DataVectors.Add("price[t]", "(0, 8, 9)");
            // The list form fills t = 1, 2 and 3, and NonzeroValues skips the leading 0.
            Assert.Equal(new[] { 8.0, 9 }, list.NonzeroValues.Cast<double>().ToArray());
            // AddSparse pairs the two lists position by position: t = 1 gets 4 and t = 3 gets 6.
            // Values then gives just these two stored entries.
            DataVector pairs = model.DataVectors.AddSparse("stock[t]", new List<int> { 1, 3 }, new List<double> { 4, 6 });
            Assert.Equal(new[] { 4.0, 6 }, pairs.Values.Cast<double>().ToArray());
            Assert.Equal(4, model.DataVectors.Count);
            Assert.Equal("price", model.DataVectors["price"].Name);
        }

        [Fact]
        public void NonMplModelKeepsItsVectorsConstantsAndStrings()
        {
            Model model = new OptiMax().Models.Add("own", LanguageType.GAMS);
            // For this GAMS model, vectors are added over i although no set i was ever defined.
            // This contrasts with the add error raised for the unknown j in the default-language
            // test above.
            model.ConstraintVectors.Add("cap[i]");
            model.VariableVectors.Add("make[i]");
            model.DataVectors.Add("cost[i]");
            model.DataVectors.AddSparse("demand[i]", new ArrayList { 1, 2 }, new ArrayList { 3.0, 4.0 });
            // Each vector kind is numbered on its own, and lookup ignores case ("MAKE").
            Assert.Equal((1, 1, 2), (model.ConstraintVectors.Locate("cap"), model.VariableVectors.Locate("MAKE"), model.DataVectors.Locate("demand")));
            Assert.Equal("cap[i]", model.ConstraintVectors.ToString());
            Assert.Equal("make[i]", model.VariableVectors["make"].Declaration);
            Assert.Equal(2, model.DataVectors.Count);

            // ConstNr and StringNr count from 1 in the order added.
            Assert.Equal((1, 2), (model.DataConstants.Add("a").ConstNr, model.DataConstants.Add("b").ConstNr));
            Assert.Equal((1, 2), (model.DataStrings.Add("s").StringNr, model.DataStrings.Add("t").StringNr));

            // A constraint can be built directly for a model. As LessThan with a right-hand side
            // of -5, its upper bound is -5 and its lower bound is -1E+32.
            var below = new Constraint(1, model) { Type = ConstraintType.LessThan, RHSValue = -5 };
            Assert.Equal((-1E+32, -5.0), (below.LowerBound, below.UpperBound));
        }

        [Fact]
        public void SymbolsListEverythingAdded()
        {
            Model model = NewModel();
            model.IndexSets.AddNumRange("i", 1, 4);
            model.DataConstants.Add("k", 2.0);
            model.DataVectors.Add("d[i]", new[] { 1.0, 2, 3, 4 });
            Symbols symbols = model.Symbols;
            Assert.Equal(3, symbols.Count);
            // Symbols lists sets, constants and vectors together in the order added, so the vector
            // d is third.
            Assert.Equal(SymbolType.DataVect, symbols[3].Type);
            // A symbol's Count is its number of elements, here the four values of d over i, and
            // Declaration keeps the domain text.
            Assert.Equal(4, symbols["d"].Count);
            Assert.Equal("d[i]", symbols["d"].Declaration);
            Assert.Equal(2, symbols.Locate("k"));
            Assert.Equal(new[] { "i", "k", "d" }, symbols.Cast<Symbol>().Select(s => s.Name).ToArray());
            Assert.Throws<CollectionValidRangeIndexException>(() => symbols[4]);
        }
    }
}
