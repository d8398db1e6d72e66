/*
 * Checks a set of collection, number and colour extension helpers: index lookups, random picks,
 * indexed overloads of All, Any, First, Last, Where and Sum, ForeachWhere, decimal trimming and
 * hex colour text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LinqComplTests
{
    [Fact]
    public void Collection_helpers()
    {
        var letras = new[] { "a", "b", "c" };
        Assert.Equal((1, -1), (letras.FindIndex("b"), letras.FindIndex("z")));
        Assert.Equal(new[] { 0, 2 }, letras.SelectIndexesWhere(x => x != "b"));
        Assert.Contains(letras.GetRandom(), letras);
        Assert.Null(new string[0].GetRandom());
        // An empty sequence gives null for strings but -1 for ints.
        Assert.Equal((7, -1), (new[] { 7 }.GetRandom(), new int[0].GetRandom()));
        Assert.InRange(letras.GetRandomIndex(), 0, 2);

        // Indexed helpers on sequences that are not lists: each index is the element's own position.
        var copia = letras.Select(x => x);
        Assert.True(copia.All((e, i) => e == letras[i]));
        Assert.True(copia.Any((e, i) => i == 2 && e == "c"));
        Assert.Equal("b", copia.First((e, i) => i == 1));
        Assert.Equal("a", copia.Last((e, i) => i == 0));
        Assert.Equal("b", letras.Where(x => true).Last((e, i) => i <= 1));
        Assert.Equal(new[] { "a", "c" }, copia.Where((e, i) => i != 1));
        Assert.Equal(3f, copia.Sum((e, i) => i));

        var vistas = new List<string>();
        // ForeachWhere returns the very array it was called on.
        Assert.Same(letras, letras.ForeachWhere(x => x != "a", vistas.Add));
        Assert.Equal(new[] { "b", "c" }, vistas);
        Assert.Equal(3.14f, 3.14159f.GetWithFloatingLength(2));
        Assert.Equal("#FF7F00", new Color(1, 0.5f, 0, 1).ToHexRGB());
        // Channels clamp to 0 to 1 and are cut, not rounded: 0.999 × 255 is 254.7, giving FE, just
        // as 0.5 gives 7F.
        Assert.Equal("#FF00FE", new Color(2, -1, 0.999f, 1).ToHexRGB());
    }
}
