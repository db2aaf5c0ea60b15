using System.Collections.ObjectModel;
using System.Linq;
using WindowResView;
using Xunit;

public class ExtensionsTests
{
    [Fact]
    public void SortObsCol_SortsTheSameCollectionByKey_AndKeepsTheOrderOfEqualKeys()
    {
        // Results of one load case as ReadBMPfiles adds them: (setID value, name).
        var results = new ObservableCollection<(int id, string name)>
        {
            (2, "U"), (0, "N"), (1, "R"), (0, "M")
        };

        results.SortObsCol(a => a.id);

        Assert.Equal(new[] { "N", "M", "R", "U" }, results.Select(r => r.name));
    }
}
