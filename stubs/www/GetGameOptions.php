{"name": "Program", "gid": "132", "chid": "2500", "success": "1", "weburl": "http://127.0.0.1:8000/", "php_s_addr": "127.0.0.1:8000", "java_s_addr": "127.0.0.1:9000", "gdchannel": "cy_ad_01"}
