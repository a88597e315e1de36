/*
 * Declares the option sets for a prefab painting tool: editor tabs, drag modifiers, paint and
 * parenting styles, directions, how saved settings apply, prefab display and data kinds, and erase
 * targets and detection. There is no logic here, only declarations.
 */
namespace NorneRix.PrefabBrush;

public enum PB_ActiveTab
{
	About,
	PrefabPaint,
	Settings,
	Saves,
	PrefabErase
}
public enum PB_DragModType
{
	Position,
	Rotation,
	Scale
}
public enum PB_PaintType
{
	Surface,
	Physics,
	Single
}
public enum PB_ParentingStyle
{
	None,
	Surface,
	SingleParent,
	ClosestFromList,
	RoundRobin
}
public enum PB_Direction
{
	Up,
	Down,
	Left,
	Right,
	Forward,
	Backward
}
public enum PB_SaveApplicationType
{
	Set,
	Multiply
}
public enum PB_EraseTypes
{
	PrefabsInBrush,
	PrefabsInBounds
}
public enum PB_EraseDetectionType
{
	Collision,
	Distance
}
public enum PB_PrefabDisplayType
{
	Icon,
	List
}
public enum PB_PrefabDataType
{
	Prefab,
	PrefabData
}
