/// <summary>
/// Three values: _private is 0, _male 1, _female 2.
/// </summary>
public enum eSex
{
	_private,
	_male,
	_female,
};
