/*
 * libDataBase.so: the native export side of DataBase.dll (not a stand-in: the logic is VCORE_SettingDLL's).
 * On Windows DataBase.dll was a C++/CLI mixed assembly that exported these C functions itself;
 * Mono cannot export managed methods, so this shim exports them and forwards each call to the
 * static method of the same name in Module1 of VCORE_SettingDLL.dll (VCORE_SettingDLL) through Mono's
 * embedding API. The Mono symbols come from the running process (libmono is not linked).
 * VCORE_SettingDLL.dll is taken as already loaded, else from the running exe's folder, else from
 * the folder of this library.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <string.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/image.h>
#include <mono/metadata/object.h>
#include <mono/metadata/threads.h>

#define ASSEMBLY "VCORE_SettingDLL"

static MonoAssembly *open_beside(MonoDomain *domain, const char *file)
{
    char dir[PATH_MAX], path[PATH_MAX];
    snprintf(dir, sizeof dir, "%s", file);
    snprintf(path, sizeof path, "%s/" ASSEMBLY ".dll", dirname(dir));
    return mono_domain_assembly_open(domain, path);
}

/* Module1 in the current domain (attaching unknown threads to the root domain first). */
static MonoClass *module1(void)
{
    MonoDomain *domain = mono_domain_get();
    MonoAssemblyName *name;
    MonoAssembly *assembly;
    Dl_info info;

    if (domain == NULL) {
        domain = mono_get_root_domain();
        mono_thread_attach(domain);
    }
    name = mono_assembly_name_new(ASSEMBLY);
    assembly = mono_assembly_loaded(name);
    mono_assembly_name_free(name);
    if (assembly == NULL && mono_assembly_get_main() != NULL)
        assembly = open_beside(domain, mono_image_get_filename(mono_assembly_get_image(mono_assembly_get_main())));
    if (assembly == NULL && dladdr((void *)module1, &info) && info.dli_fname != NULL)
        assembly = open_beside(domain, info.dli_fname);
    if (assembly == NULL) {
        fprintf(stderr, "libDataBase: " ASSEMBLY ".dll not found\n");
        return NULL;
    }
    return mono_class_from_name(mono_assembly_get_image(assembly), "", "Module1");
}

/* Runs Module1.<method>(args); the int result, or -1 when it cannot be run or throws. */
static int invoke(const char *method, int argc, void **args)
{
    MonoClass *klass = module1();
    MonoMethod *m = klass ? mono_class_get_method_from_name(klass, method, argc) : NULL;
    MonoObject *exc = NULL, *ret;

    if (m == NULL) {
        fprintf(stderr, "libDataBase: Module1.%s not found\n", method);
        return -1;
    }
    ret = mono_runtime_invoke(m, NULL, args, &exc);
    if (exc != NULL)
        return -1;
    return ret ? *(int *)mono_object_unbox(ret) : 0;
}

int DataBase_Init(void)
{
    return invoke("DataBase_Init", 0, NULL);
}

void DataBase_UnInit(void)
{
    invoke("DataBase_UnInit", 0, NULL);
}

int DataBase_ReadSettingParam(const char *tag, char *value, unsigned len)
{
    void *args[] = { (void *)tag, value, &len };
    return invoke("DataBase_ReadSettingParam", 3, args);
}

int DataBase_WriteSettingParam(const char *tag, const char *value)
{
    void *args[] = { (void *)tag, (void *)value };
    return invoke("DataBase_WriteSettingParam", 2, args);
}

int DataBase_SelectSettingXML(int mode)
{
    void *args[] = { &mode };
    return invoke("DataBase_SelectSettingXML", 1, args);
}

int DataBaseLog_Printf(const char *text)
{
    void *args[] = { (void *)text };
    return invoke("DataBaseLog_Printf", 1, args);
}
