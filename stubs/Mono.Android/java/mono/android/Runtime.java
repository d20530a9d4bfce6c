// Stand-in for the Xamarin.Android runtime's Java side: compiles and loads the Java class of a managed
// type, and carries that class's calls into managed code.
package mono.android;

import java.io.ByteArrayOutputStream;
import java.net.URL;
import java.net.URLClassLoader;
import java.nio.file.Files;
import java.nio.file.Path;
import javax.tools.ToolProvider;

public final class Runtime {
	private Runtime ()
	{
	}

	/** Registered by the managed runtime: runs method number {@code method} of the managed peer of {@code self}. */
	public static native Object dispatch (Object self, int method, Object[] args);

	/** Compiles the source of class {@code name} and loads it in a class loader of its own. */
	public static Class<?> define (String name, String source) throws Exception
	{
		Path dir = Files.createTempDirectory ("mono-android");
		Path file = Files.writeString (dir.resolve (name + ".java"), source);
		ByteArrayOutputStream errors = new ByteArrayOutputStream ();
		try {
			int rc = ToolProvider.getSystemJavaCompiler ().run (null, errors, errors, "-nowarn", "-d", dir.toString (),
					"-cp", System.getProperty ("java.class.path"), file.toString ());
			if (rc != 0)
				throw new IllegalStateException (errors.toString ());
			return new URLClassLoader (new URL[] { dir.toUri ().toURL () }, Runtime.class.getClassLoader ()).loadClass (name);
		} finally {
			for (String f : new String[] { name + ".java", name + ".class", "" })
				Files.deleteIfExists (dir.resolve (f));
		}
	}
}
