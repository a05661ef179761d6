using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EngineRulesTests
{
    class Ticker : MonoBehaviour
    {
        public List<string> log = new List<string>();
        public Ticker partner;
        [SerializeField] Transform child;
        public Transform Child { get { return child; } set { child = value; } }

        IEnumerator Tick() { while (true) { log.Add("tick"); yield return null; } }
        IEnumerator Later() { yield return new WaitForSeconds(1f); log.Add("later"); }
        void Secret(string arg) { log.Add("secret " + arg); }
    }

    [Fact]
    public void CoroutinesStartAndStopByNameAndWaitSimulatedSeconds()
    {
        var t = new GameObject("t").AddComponent<Ticker>();
        t.StartCoroutine("Tick");
        Assert.Equal(new[] { "tick" }, t.log);
        EngineLoop.Frame(); EngineLoop.Frame();
        Assert.Equal(3, t.log.Count);
        t.StopCoroutine("Tick");
        EngineLoop.Frame();
        Assert.Equal(3, t.log.Count);

        t.StartCoroutine("Later");
        EngineLoop.Wait(0.9f);
        Assert.DoesNotContain("later", t.log);
        EngineLoop.Wait(0.2f);
        Assert.Contains("later", t.log);
        Object.Destroy(t.gameObject);
    }

    [Fact]
    public void SendMessageReachesAPrivateMethod()
    {
        var t = new GameObject("t").AddComponent<Ticker>();
        t.gameObject.SendMessage("Secret", "hi");
        Assert.Equal(new[] { "secret hi" }, t.log);
        Object.Destroy(t.gameObject);
    }

    [Fact]
    public void InstantiatePointsReferencesInsideTheTreeAtTheCopy()
    {
        var outside = new GameObject("outside").AddComponent<Ticker>();
        var root = new GameObject("root");
        var child = new GameObject("child");
        child.transform.parent = root.transform;
        var t = root.AddComponent<Ticker>();
        t.Child = child.transform;
        t.partner = outside;
        t.log.Add("original");

        Ticker copy = Object.Instantiate(t);
        Assert.NotSame(t, copy);
        Assert.Same(copy.transform.GetChild(0), copy.Child);
        Assert.Same(outside, copy.partner);
        Assert.Equal(new[] { "original" }, copy.log);
        Assert.NotSame(t.log, copy.log);
        Object.Destroy(root); Object.Destroy(copy.gameObject); Object.Destroy(outside.gameObject);
    }
}
