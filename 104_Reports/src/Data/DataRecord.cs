/*
 * Pairs a text label with a list of decimal values.
 */
using System.Collections.Generic;

namespace Data;

internal class DataRecord
{
	public string Label;

	public List<decimal> Values;
}
