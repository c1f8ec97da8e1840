// Entitas-generated Feature: a named group of systems (no visual debugging here).
public class Feature : Entitas.Systems {

    public Feature(string name) {
    }
}
