/*
 * Stands in for Windows' kernel32 where there is none: the two profile-string functions that
 * IniFileManager calls through DllImport, reading and writing real INI files. The build compiles
 * it as libkernel32.so beside the assemblies when not on Windows. As on Windows, section and key
 * names match without regard to case, names and values are trimmed, and backslashes in the file
 * path are path separators.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct
{
	const char *start;
	size_t length;
} span;

static span trim(const char *start, size_t length)
{
	span result;
	while (length > 0 && isspace((unsigned char)*start))
	{
		start++;
		length--;
	}
	while (length > 0 && isspace((unsigned char)start[length - 1]))
	{
		length--;
	}
	result.start = start;
	result.length = length;
	return result;
}

static int same_name(span name, const char *wanted)
{
	return strlen(wanted) == name.length && strncasecmp(name.start, wanted, name.length) == 0;
}

/* Copies the path with its backslashes turned into slashes; the caller frees it. */
static char *unix_path(const char *filePath)
{
	char *path = strdup(filePath);
	char *p;
	for (p = path; *p; p++)
	{
		if (*p == '\\')
		{
			*p = '/';
		}
	}
	return path;
}

/* The whole file as a NUL-terminated text the caller frees, or NULL when it cannot be read. */
static char *read_text(const char *path)
{
	FILE *f = fopen(path, "rb");
	char *text;
	long length;
	if (f == NULL)
	{
		return NULL;
	}
	fseek(f, 0, SEEK_END);
	length = ftell(f);
	fseek(f, 0, SEEK_SET);
	text = malloc(length + 1);
	length = (long)fread(text, 1, length, f);
	text[length] = '\0';
	fclose(f);
	return text;
}

/*
 * Looks for key in section. When found, *value is its trimmed value and the result is nonzero.
 * *insert is where a new key of that section goes (after its last entry), or NULL when there is
 * no such section.
 */
static int find_key(const char *text, const char *section, const char *key, span *value, const char **insert)
{
	int inSection = 0;
	const char *line = text;
	*insert = NULL;
	while (*line)
	{
		const char *newline = strchr(line, '\n');
		const char *next = newline ? newline + 1 : line + strlen(line);
		span content = trim(line, next - line);
		if (content.length > 0 && content.start[0] == '[')
		{
			const char *close = memchr(content.start, ']', content.length);
			inSection = close != NULL && same_name(trim(content.start + 1, close - content.start - 1), section);
			if (inSection)
			{
				*insert = next;
			}
		}
		else if (inSection && content.length > 0)
		{
			const char *equals = memchr(content.start, '=', content.length);
			if (equals != NULL && same_name(trim(content.start, equals - content.start), key))
			{
				*value = trim(equals + 1, content.start + content.length - equals - 1);
				return 1;
			}
			*insert = next;
		}
		line = next;
	}
	return 0;
}

/*
 * Copies the value of key in section of the file, or def when the file, section or key is
 * missing, cut to size - 1 chars, and returns the count copied.
 */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retVal, int size, const char *filePath)
{
	char *path = unix_path(filePath);
	char *text = read_text(path);
	span value = trim(def ? def : "", def ? strlen(def) : 0);
	const char *insert;
	size_t count;
	if (text != NULL)
	{
		find_key(text, section, key, &value, &insert);
	}
	count = value.length < (size_t)(size - 1) ? value.length : (size_t)(size - 1);
	memcpy(retVal, value.start, count);
	retVal[count] = '\0';
	free(text);
	free(path);
	return (int)count;
}

/*
 * Sets key in section of the file to val: the value is replaced in place, or the key is added to
 * the end of its section, or the section to the end of the file, which is created when missing.
 * Every other line stays. Returns nonzero on success.
 */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
	char *path = unix_path(filePath);
	char *text = read_text(path);
	const char *insert;
	span value;
	FILE *f;
	int written;
	if (text == NULL)
	{
		text = strdup("");
	}
	f = fopen(path, "wb");
	free(path);
	if (f == NULL)
	{
		free(text);
		return 0;
	}
	if (find_key(text, section, key, &value, &insert))
	{
		fwrite(text, 1, value.start - text, f);
		fputs(val, f);
		fputs(value.start + value.length, f);
	}
	else
	{
		const char *rest = insert ? insert : text + strlen(text);
		fwrite(text, 1, rest - text, f);
		if (rest > text && rest[-1] != '\n')
		{
			fputc('\n', f);
		}
		if (insert == NULL)
		{
			fprintf(f, "[%s]\n", section);
		}
		fprintf(f, "%s=%s\n", key, val);
		fputs(rest, f);
	}
	written = fclose(f) == 0;
	free(text);
	return written;
}
