// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

import java.io.Serializable;

/** One known reference that leak analysis leaves out. */
public final class Exclusion implements Serializable {
	public String name;
	public String reason;
	public boolean alwaysExclude;
	public String matching;

	Exclusion (ExcludedRefs.ParamsBuilder builder)
	{
		name = builder.name;
		reason = builder.reason;
		alwaysExclude = builder.alwaysExclude;
		matching = builder.matching;
	}
}
