/*
 * Tests the scripts that need no frames: EventManager's add, broadcast and remove rules, the
 * Singleton base and its setter, HttpConst's addresses built from Url, and HSCResAppInfoMsg's
 * reading of a top-level game_url from JSON, including malformed input.
 */
using System;
using Xunit;

// The stand-in's frames, the console and the scripts' statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoreTests
{
    public class Counter : Singleton<Counter>
    {
    }

    [Fact]
    public void EventManagerAddsBroadcastsAndRemovesListeners()
    {
        string heard = "";
        EventAction1<string> first = text => heard += "1" + text;
        EventAction1<string> second = text => heard += "2" + text;
        EventManager.AddListener(100, first);
        EventManager.AddListener(100, second);
        EventManager.AddListener<int, int, int, int>(101, (a, b, c, d) => heard += a + b + c + d);

        // Brocast returns true when the id has listeners.
        Assert.True(EventManager.Brocast(100, "a"));
        Assert.True(EventManager.Brocast(101, 1, 2, 3, 4));
        // Listeners run in the order they were added; the ints are summed before the string
        // append, so 1+2+3+4 adds "10".
        Assert.Equal("1a2a10", heard);

        EventManager.RemoveListener(100, first);
        EventManager.Brocast(100, "b");
        Assert.Equal("1a2a102b", heard);
        EventManager.RemoveListener(100, second);
        // Removing the last listener drops the id, after which Brocast returns false.
        Assert.False(EventManager.ContainsEventKey(100));
        Assert.False(EventManager.Brocast(100, "c"));

        // A null listener drops the whole id, whatever its type.
        EventManager.AddListener(102, () => { });
        EventManager.AddListener(102, () => { });
        EventManager.RemoveListener<string>(102);
        Assert.False(EventManager.ContainsEventKey(102));

        EventManager.AddListener(103, () => { });
        // An id is bound to one delegate type, so adding a listener of another type throws.
        Assert.Throws<ArgumentException>(() => EventManager.AddListener<int>(103, number => { }));
        // A broadcast of another type than the listeners' names the mismatch.
        Assert.Throws<InvalidCastException>(() => EventManager.Brocast(103, 1));
        EventManager.ClearAllEvents();
        Assert.False(EventManager.ContainsEventKey(101));
        Assert.False(EventManager.ContainsEventKey(103));
    }

    [Fact]
    public void SingletonMakesOneInstanceAndTheSetterReplacesIt()
    {
        Counter first = Counter.Instance;
        Assert.NotNull(first);
        Assert.Same(first, Counter.Instance);
        // The setter accepts any instance, including one made with new.
        Counter replacement = new Counter();
        Counter.Instance = replacement;
        Assert.Same(replacement, Counter.Instance);
    }

    [Fact]
    public void HttpConstAddressesFollowTheUrl()
    {
        string old = HttpConst.Url;
        HttpConst.Url = "http://first.test/api/";
        // game_id is fixed at 125, while the root follows whatever Url holds when the address is
        // read.
        Assert.Equal("http://first.test/api/cardrift/appConfigData?conf_key=url_gameapp&game_id=125", HttpConst.GetGameUrl);
        HttpConst.Url = "http://second.test/";
        Assert.Equal("http://second.test/obveto/guestLogin", HttpConst.GuestLoginUrl);
        Assert.StartsWith("http://second.test/cardrift/", HttpConst.GetGameUrl);
        // Url is shared static state, so it is put back for the other tests.
        HttpConst.Url = old;
    }

    [Fact]
    public void AppInfoReadsGameUrlAndKeepsItWhenAbsent()
    {
        HSCResAppInfoMsg message = new HSCResAppInfoMsg();
        message.Parse(" {\"code\": 0, \"ok\": true, \"off\": false, \"none\": null, \"rate\": -1.5e3,"
            + " \"list\": [1, \"a\", {\"game_url\": []}], \"inner\": {\"game_url\": \"no\"},"
            + " \"game_url\": \"http:\\/\\/host\\/a\\\"b\\u0041\\\\\"} ");
        Assert.Equal("http://host/a\"bA\\", message.game_url);

        // A missing key, a null value, or an array body leaves the earlier game_url unchanged.
        message.Parse("{\"code\": 1}");
        message.Parse("{\"game_url\": null}");
        message.Parse("[\"game_url\"]");
        Assert.Equal("http://host/a\"bA\\", message.game_url);
    }

    /// <summary>
    /// Each body breaks a different rule: an empty value, an unclosed string, trailing text, a
    /// missing colon, a leading zero, an unknown escape, and an unclosed array.
    /// </summary>
    [Theory]
    [InlineData("{\"game_url\": }")]
    [InlineData("{\"game_url\": \"open}")]
    [InlineData("{\"game_url\": \"x\"} tail")]
    [InlineData("{\"game_url\" \"x\"}")]
    [InlineData("{\"n\": 01}")]
    [InlineData("{\"s\": \"\\q\"}")]
    [InlineData("[1, 2")]
    public void AppInfoRejectsMalformedJson(string body)
    {
        Assert.Throws<FormatException>(() => new HSCResAppInfoMsg().Parse(body));
    }
}
