/*
 * Declares four option enums for input, items, trigger side and flare sign.
 */
using UnityEngine;

public enum InputType {
    Keyboard,
    Mobile
}

public enum ItemType {
    Ring,
    Mirror,
    Spoiler
}

public enum TriggerType {
    Front,
    Back
}

public enum FlareType {
    Negative,
    Positive
}
