/*
 * Stand-in for NTProtocol.dll, the controller's ZModem file transfer library, as bound by
 * ObveDex.Mobile.DataExchange.RemoteFile.ZModemAPI and driven by ZModem (export
 * from ExportProgressForm) and DataStream (import from ImportForm).
 * There is no Bluetooth/serial link here. The PC end of the link is a folder: the environment
 * variable OBVEDEX_ZMODEM_DIR, or $HOME/zmodem when it is unset.
 * - Export copies each listed file from the home folder into that folder, packet by packet,
 *   reporting progress(processed, fileSize) after each packet.
 * - Import sends the regular files found in that folder (in name order), packet by packet: for
 *   each packet it calls write(dataSize), in which the caller takes the bytes with
 *   NTZModemGetWriteData, and then progress(processed, fileSize). No file there is a failed
 *   transfer (-303).
 * - NTZModemCancelTransfer may come from another thread; the transfer stops before its next
 *   packet with -302.
 * Handles are pointers to a struct zmodem; results are 0 or the negative codes of ZModem.cs.
 * Strings given with CharSet.Unicode arrive as UTF-16 and are kept as UTF-8 paths, with the
 * code's backslashes turned into slashes. NTZModemGetLastFile fills an ANSI (UTF-8) buffer.
 */
#include <dirent.h>
#include <errno.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define SUCCESS            0
#define ERR_PARAMETER      (-101)
#define ERR_INVALIDHANDLE  (-102)
#define ERR_FILE_CREATE    (-201)
#define ERR_FILE_OPEN      (-202)
#define ERR_FILE_NOTFOUND  (-203)
#define ERR_FILE_READ      (-204)
#define ERR_FILE_WRITE     (-205)
#define ERR_COMM_CANCELED  (-302)
#define ERR_COMM_TRANS     (-303)

#define DEFAULT_PACKET_SIZE 1024

typedef void (*progress_callback)(uint32_t processed_size, uint32_t file_size);
typedef int32_t (*write_callback)(uint32_t data_size);

struct zmodem {
	char home[PATH_MAX];
	uint32_t packet_size;
	progress_callback progress;
	write_callback write;
	char **files;
	size_t file_count;
	int cancel;               /* set by NTZModemCancelTransfer, possibly from another thread */
	unsigned char *data;      /* the packet being handed to the write callback */
	uint32_t data_size;
	uint32_t written;         /* bytes of the current import file handed so far */
	char last_file[PATH_MAX];
};

/* UTF-16 (the managed side's strings) to a UTF-8 path, '\' becoming '/'. */
static void to_path(const uint16_t *s, char *out, size_t cap)
{
	size_t n = 0;

	while (s != NULL && *s != 0) {
		uint32_t c = *s++;
		char b[4];
		size_t len, i;

		if (c >= 0xD800 && c < 0xDC00 && *s >= 0xDC00 && *s < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*s++ - 0xDC00);
		if (c == '\\')
			c = '/';
		if (c < 0x80) {
			b[0] = (char)c;
			len = 1;
		} else if (c < 0x800) {
			b[0] = (char)(0xC0 | (c >> 6));
			b[1] = (char)(0x80 | (c & 0x3F));
			len = 2;
		} else if (c < 0x10000) {
			b[0] = (char)(0xE0 | (c >> 12));
			b[1] = (char)(0x80 | ((c >> 6) & 0x3F));
			b[2] = (char)(0x80 | (c & 0x3F));
			len = 3;
		} else {
			b[0] = (char)(0xF0 | (c >> 18));
			b[1] = (char)(0x80 | ((c >> 12) & 0x3F));
			b[2] = (char)(0x80 | ((c >> 6) & 0x3F));
			b[3] = (char)(0x80 | (c & 0x3F));
			len = 4;
		}
		if (n + len >= cap)
			break;
		for (i = 0; i < len; i++)
			out[n++] = b[i];
	}
	out[n] = '\0';
}

/* The folder standing for the PC end of the link; made if missing. */
static void link_dir(char *out, size_t cap)
{
	const char *dir = getenv("OBVEDEX_ZMODEM_DIR");

	if (dir != NULL && *dir != '\0')
		snprintf(out, cap, "%s", dir);
	else
		snprintf(out, cap, "%s/zmodem", getenv("HOME") != NULL ? getenv("HOME") : ".");
	mkdir(out, 0777);
}

static int cancelled(struct zmodem *z)
{
	return __atomic_load_n(&z->cancel, __ATOMIC_SEQ_CST);
}

static void clear_files(struct zmodem *z)
{
	size_t i;

	for (i = 0; i < z->file_count; i++)
		free(z->files[i]);
	free(z->files);
	z->files = NULL;
	z->file_count = 0;
}

void *NTZModemOpen(const uint16_t *port_name)
{
	struct zmodem *z;

	if (port_name == NULL)
		return NULL;
	z = calloc(1, sizeof(*z));
	if (z != NULL)
		z->packet_size = DEFAULT_PACKET_SIZE;
	return z;
}

int32_t NTZModemClose(void *h)
{
	struct zmodem *z = h;

	if (z == NULL)
		return ERR_INVALIDHANDLE;
	clear_files(z);
	free(z->data);
	free(z);
	return SUCCESS;
}

/* No serial line here: the settings are taken and have no effect. */
int32_t NTZModemSetupComm(void *h, uint32_t baud_rate, uint32_t stop_bits, uint32_t parity, uint32_t flow_ctrl)
{
	(void)h;
	(void)baud_rate;
	(void)stop_bits;
	(void)parity;
	(void)flow_ctrl;
	return SUCCESS;
}

static int32_t setup(struct zmodem *z, const uint16_t *home_dir, uint32_t max_packet_size)
{
	unsigned char *data;

	to_path(home_dir, z->home, sizeof(z->home));
	z->packet_size = max_packet_size != 0 ? max_packet_size : DEFAULT_PACKET_SIZE;
	data = realloc(z->data, z->packet_size);
	if (data == NULL)
		return ERR_PARAMETER;
	z->data = data;
	return SUCCESS;
}

int32_t NTZModemSetupExport(void *h, const uint16_t *home_dir, uint32_t max_packet_size, progress_callback progress)
{
	struct zmodem *z = h;

	z->progress = progress;
	return setup(z, home_dir, max_packet_size);
}

int32_t NTZModemSetupImport(void *h, const uint16_t *home_dir, uint32_t max_packet_size, progress_callback progress, write_callback write)
{
	struct zmodem *z = h;

	z->progress = progress;
	z->write = write;
	return setup(z, home_dir, max_packet_size);
}

int32_t NTZModemClearExportFileList(void *h)
{
	clear_files(h);
	return SUCCESS;
}

int32_t NTZModemAddExportFile(void *h, const uint16_t *file_name)
{
	struct zmodem *z = h;
	char name[PATH_MAX];
	char **files;

	to_path(file_name, name, sizeof(name));
	files = realloc(z->files, (z->file_count + 1) * sizeof(*files));
	if (files == NULL)
		return ERR_PARAMETER;
	z->files = files;
	z->files[z->file_count] = strdup(name);
	if (z->files[z->file_count] == NULL)
		return ERR_PARAMETER;
	z->file_count++;
	return SUCCESS;
}

/* Sends one file of the home folder to the link folder. */
static int32_t export_file(struct zmodem *z, const char *dir, const char *name)
{
	char src[PATH_MAX];
	char dst[PATH_MAX];
	const char *base = strrchr(name, '/') != NULL ? strrchr(name, '/') + 1 : name;
	struct stat st;
	uint32_t done = 0;
	int32_t res = SUCCESS;
	FILE *in;
	FILE *out;

	if (name[0] == '/' || z->home[0] == '\0')
		snprintf(src, sizeof(src), "%s", name);
	else
		snprintf(src, sizeof(src), "%s/%s", z->home, name);
	in = fopen(src, "rb");
	if (in == NULL)
		return errno == ENOENT ? ERR_FILE_NOTFOUND : ERR_FILE_OPEN;
	fstat(fileno(in), &st);
	snprintf(dst, sizeof(dst), "%s/%s", dir, base);
	out = fopen(dst, "wb");
	if (out == NULL) {
		fclose(in);
		return ERR_FILE_CREATE;
	}
	for (;;) {
		size_t n;

		if (cancelled(z)) {
			res = ERR_COMM_CANCELED;
			break;
		}
		n = fread(z->data, 1, z->packet_size, in);
		if (n == 0) {
			if (ferror(in))
				res = ERR_FILE_READ;
			break;
		}
		if (fwrite(z->data, 1, n, out) != n) {
			res = ERR_FILE_WRITE;
			break;
		}
		done += (uint32_t)n;
		if (z->progress != NULL)
			z->progress(done, (uint32_t)st.st_size);
	}
	fclose(in);
	if (fclose(out) != 0 && res == SUCCESS)
		res = ERR_FILE_WRITE;
	if (res != SUCCESS)
		remove(dst);
	else
		snprintf(z->last_file, sizeof(z->last_file), "%s", dst);
	return res;
}

int32_t NTZModemExport(void *h)
{
	struct zmodem *z = h;
	char dir[PATH_MAX];
	size_t i;

	link_dir(dir, sizeof(dir));
	for (i = 0; i < z->file_count; i++) {
		int32_t res = export_file(z, dir, z->files[i]);

		if (res != SUCCESS)
			return res;
	}
	return SUCCESS;
}

/* Receives one file of the link folder through the write callback. */
static int32_t import_file(struct zmodem *z, const char *path, uint32_t size)
{
	int32_t res = SUCCESS;
	FILE *in = fopen(path, "rb");

	if (in == NULL)
		return ERR_FILE_OPEN;
	z->written = 0;
	for (;;) {
		size_t n;

		if (cancelled(z)) {
			res = ERR_COMM_CANCELED;
			break;
		}
		n = fread(z->data, 1, z->packet_size, in);
		if (n == 0) {
			if (ferror(in))
				res = ERR_FILE_READ;
			break;
		}
		z->data_size = (uint32_t)n;
		z->written += (uint32_t)n;
		if (z->write != NULL)
			z->write((uint32_t)n);
		z->data_size = 0;
		if (z->progress != NULL)
			z->progress(z->written, size);
	}
	fclose(in);
	if (res == SUCCESS)
		snprintf(z->last_file, sizeof(z->last_file), "%s", path);
	return res;
}

static int not_hidden(const struct dirent *e)
{
	return e->d_name[0] != '.';
}

int32_t NTZModemImport(void *h)
{
	struct zmodem *z = h;
	char dir[PATH_MAX];
	struct dirent **names;
	int32_t res = SUCCESS;
	int count, sent = 0, i;

	link_dir(dir, sizeof(dir));
	count = scandir(dir, &names, not_hidden, alphasort);
	if (count < 0)
		return ERR_COMM_TRANS;
	for (i = 0; i < count; i++) {
		char path[PATH_MAX];
		struct stat st;

		snprintf(path, sizeof(path), "%s/%s", dir, names[i]->d_name);
		if (res == SUCCESS && stat(path, &st) == 0 && S_ISREG(st.st_mode)) {
			res = import_file(z, path, (uint32_t)st.st_size);
			sent++;
		}
		free(names[i]);
	}
	free(names);
	if (res == SUCCESS && sent == 0)
		return ERR_COMM_TRANS;
	return res;
}

/* Called inside the write callback: copies the packet being handed and returns the bytes of
 * the current file handed so far. */
uint32_t NTZModemGetWriteData(void *h, unsigned char *buf, uint32_t buf_size)
{
	struct zmodem *z = h;

	memcpy(buf, z->data, buf_size < z->data_size ? buf_size : z->data_size);
	return z->written;
}

int32_t NTZModemCancelTransfer(void *h)
{
	struct zmodem *z = h;

	__atomic_store_n(&z->cancel, 1, __ATOMIC_SEQ_CST);
	return SUCCESS;
}

/* The path of the file last transferred. With no buffer the size needed (with the '\0') is
 * returned; with a buffer 0. */
int32_t NTZModemGetLastFile(void *h, char *buf, uint32_t buf_size)
{
	struct zmodem *z = h;
	size_t need;

	if (z == NULL)
		return ERR_INVALIDHANDLE;
	need = strlen(z->last_file) + 1;
	if (buf == NULL)
		return (int32_t)need;
	if (buf_size < need)
		return ERR_PARAMETER;
	memcpy(buf, z->last_file, need);
	return SUCCESS;
}
