/*
 * Creates and holds a lazily built, replaceable shared set of contexts, here one GameContext, and
 * runs any public methods marked PostConstructorAttribute after construction.
 */
using System;
using System.Linq;
using System.Reflection;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class Contexts : IContexts {

    static Contexts _sharedInstance;

    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        // Assigning null makes the next read build a fresh instance.
        set { _sharedInstance = value; }
    }

    public GameContext game { get; set; }

    /// <summary>
    /// A new array is built on each read, so it reflects whatever game currently holds.
    /// </summary>
    public IContext[] allContexts { get { return new IContext[] { game }; } }

    public Contexts() {
        game = new GameContext();

        // GetMethods returns only public methods, and each is invoked with no arguments, so a hook
        // must be public and parameterless.
        var methodInfos = GetType().GetMethods().Where(method => Attribute.IsDefined(method, typeof(PostConstructorAttribute)));
        foreach (var methodInfo in methodInfos) {
            methodInfo.Invoke(this, null);
        }
    }

    public void Reset() {
        foreach (var context in allContexts) {
            context.Reset();
        }
    }
}
