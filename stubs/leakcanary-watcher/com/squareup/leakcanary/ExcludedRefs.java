// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

import java.io.Serializable;
import java.util.LinkedHashMap;
import java.util.Map;

/** Known references that leak analysis leaves out, by the kind of reference. */
public final class ExcludedRefs implements Serializable {
	public final Map<String, Map<String, Exclusion>> fieldNameByClassName;
	public final Map<String, Map<String, Exclusion>> staticFieldNameByClassName;
	public final Map<String, Exclusion> threadNames;
	public final Map<String, Exclusion> classNames;

	ExcludedRefs (BuilderWithParams builder)
	{
		fieldNameByClassName = nested (builder.fieldNameByClassName);
		staticFieldNameByClassName = nested (builder.staticFieldNameByClassName);
		threadNames = flat (builder.threadNames);
		classNames = flat (builder.classNames);
	}

	static Map<String, Map<String, Exclusion>> nested (Map<String, Map<String, ParamsBuilder>> builders)
	{
		Map<String, Map<String, Exclusion>> map = new LinkedHashMap<> ();
		for (Map.Entry<String, Map<String, ParamsBuilder>> entry : builders.entrySet ())
			map.put (entry.getKey (), flat (entry.getValue ()));
		return map;
	}

	static Map<String, Exclusion> flat (Map<String, ParamsBuilder> builders)
	{
		Map<String, Exclusion> map = new LinkedHashMap<> ();
		for (Map.Entry<String, ParamsBuilder> entry : builders.entrySet ())
			map.put (entry.getKey (), new Exclusion (entry.getValue ()));
		return map;
	}

	/** One entry being built: what it matches, and what named, reason and alwaysExclude set. */
	public static final class ParamsBuilder {
		String name;
		String reason;
		boolean alwaysExclude;
		final String matching;

		ParamsBuilder (String matching)
		{
			this.matching = matching;
		}
	}

	/** Starts an entry with each of instanceField, staticField, thread and clazz; the other setters change the last one. */
	public static final class BuilderWithParams {
		final Map<String, Map<String, ParamsBuilder>> fieldNameByClassName = new LinkedHashMap<> ();
		final Map<String, Map<String, ParamsBuilder>> staticFieldNameByClassName = new LinkedHashMap<> ();
		final Map<String, ParamsBuilder> threadNames = new LinkedHashMap<> ();
		final Map<String, ParamsBuilder> classNames = new LinkedHashMap<> ();
		ParamsBuilder currentEntry;

		public BuilderWithParams ()
		{
		}

		public BuilderWithParams instanceField (String className, String fieldName)
		{
			return start (fieldNameByClassName.computeIfAbsent (className, k -> new LinkedHashMap<> ()), fieldName,
					className + "." + fieldName + " on each instance");
		}

		public BuilderWithParams staticField (String className, String fieldName)
		{
			return start (staticFieldNameByClassName.computeIfAbsent (className, k -> new LinkedHashMap<> ()), fieldName,
					className + "." + fieldName + " (static)");
		}

		public BuilderWithParams thread (String threadName)
		{
			return start (threadNames, threadName, "threads with the name " + threadName);
		}

		public BuilderWithParams clazz (String className)
		{
			return start (classNames, className, "instances of " + className + " and of its subclasses");
		}

		BuilderWithParams start (Map<String, ParamsBuilder> map, String key, String matching)
		{
			currentEntry = new ParamsBuilder (matching);
			map.put (key, currentEntry);
			return this;
		}

		public BuilderWithParams named (String name)
		{
			currentEntry.name = name;
			return this;
		}

		public BuilderWithParams reason (String reason)
		{
			currentEntry.reason = reason;
			return this;
		}

		public BuilderWithParams alwaysExclude ()
		{
			currentEntry.alwaysExclude = true;
			return this;
		}

		public ExcludedRefs build ()
		{
			return new ExcludedRefs (this);
		}
	}
}
